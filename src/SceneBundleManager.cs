using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene bundles of the level being played, by path; a scene can be loaded by name once its
/// bundle is loaded.
/// </summary>
public class SceneBundleManager
{
    private static SceneBundleManager instance;
    private readonly Dictionary<string, AssetBundle> sceneBundles = new Dictionary<string, AssetBundle>();

    public static SceneBundleManager getInstance()
    {
        if (instance == null)
        {
            instance = new SceneBundleManager();
        }
        return instance;
    }

    /// <summary>
    /// Unloads every scene bundle.
    /// </summary>
    public static void DestoryInstance()
    {
        if (instance != null)
        {
            foreach (AssetBundle bundle in instance.sceneBundles.Values)
            {
                bundle.Unload(true);
            }
            instance = null;
        }
    }

    /// <summary>
    /// Loads the scene bundle unless it is loaded already; false when it can't be read.
    /// </summary>
    public bool LoadSceneBundle(string path)
    {
        if (sceneBundles.ContainsKey(path))
        {
            return true;
        }
        AssetBundle bundle = AssetBundle.LoadFromFile(path);
        if (bundle == null)
        {
            return false;
        }
        sceneBundles.Add(path, bundle);
        return true;
    }
}
