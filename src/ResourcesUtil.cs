/*
 * Loads an asset by a Resources-relative path from the shared asset bundle.
 */
using System;
using UnityEngine;
public class ResourcesUtil
{
    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        path = "Assets/Resources/" + path;
        return AssetBundleManager.getInstance().assetBundle.LoadAsset<T>(path);
    }
}
