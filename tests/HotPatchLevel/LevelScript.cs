using System.Collections.Generic;
using UnityEngine;

/// <summary>The base of a level's scripts: LanbetroMonoBehaviour hands it the object's parameters.</summary>
public class LevelBehaviour : MonoBehaviour
{
    protected Dictionary<string, string> values;

    public void ParamsLoaded(Dictionary<string, string> values, Dictionary<string, Object> objects)
    {
        this.values = values;
    }
}

/// <summary>A level script as a hot-patch DLL holds them: it logs its steps and its parameter.</summary>
public class LevelScript : LevelBehaviour
{
    void Start()
    {
        Debug.Log("LevelScript Start " + values["greeting"] + " on " + gameObject.name);
    }

    void Update()
    {
        Debug.Log("LevelScript Update");
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log("LevelScript hit");
    }
}
