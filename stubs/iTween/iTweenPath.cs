// Stand-in for iTweenPath, the iTween companion component that keeps a named list of path nodes,
// written for this project: an enabled path is registered under its name (any letter case) in
// OnEnable and removed in OnDisable, so iTweenPath.GetPath(name) hands its nodes to iTween.MoveTo's
// "path" argument.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    string registeredName;

    /// <summary>The number of nodes; setting it drops nodes from the end or repeats the last one.</summary>
    public int nodeCount
    {
        get { return nodes == null ? 0 : nodes.Count; }
        set
        {
            if (nodes == null)
                nodes = new List<Vector3>();
            int count = Math.Max(0, value);
            if (nodes.Count > count)
                nodes.RemoveRange(count, nodes.Count - count);
            while (nodes.Count < count)
                nodes.Add(nodes.Count > 0 ? nodes[nodes.Count - 1] : Vector3.zero);
        }
    }

    /// <summary>The nodes of the enabled path with that name, or null (with a log line) when none is.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        if (requestedName != null && paths.TryGetValue(requestedName, out iTweenPath path))
        {
            if (path != null)
                return path.nodes.ToArray();
            paths.Remove(requestedName);
        }
        // A path named after it was enabled (a component added in code) is found by a search.
        foreach (iTweenPath candidate in FindObjectsOfType<iTweenPath>())
        {
            if (candidate.isActiveAndEnabled && string.Equals(candidate.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
                return candidate.nodes.ToArray();
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }

    void OnEnable()
    {
        if (string.IsNullOrEmpty(pathName))
            return;
        registeredName = pathName;
        paths[registeredName] = this;
    }

    void OnDisable()
    {
        if (registeredName == null)
            return;
        if (paths.TryGetValue(registeredName, out iTweenPath path) && ReferenceEquals(path, this))
            paths.Remove(registeredName);
        registeredName = null;
    }
}
