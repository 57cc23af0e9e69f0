/*
 * Thin wrappers over Unity's JsonUtility, which cannot parse a top-level JSON array, so arrays are
 * wrapped as {"data": [...]} and read back through Wrapper.
 */
using System;
using UnityEngine;

public class JsonHelper
{
    public static T getModel<T>(string json)
    {
        return JsonUtility.FromJson<T>(json);
    }

    public static T[] getArrayForWrapper<T>(string json)
    {
        return JsonUtility.FromJson<Wrapper <T>>("{\"data\":" + json + "}").data;
    }

    [Serializable]
    public class Wrapper<T>
    {
        public T[] data;
    }
}
