using UnityEngine;

/// <summary>
/// The resource bundle of the level being played ("levelresources"); ResourcesUtil loads its
/// assets from here.
/// </summary>
public class AssetBundleManager
{
    private static AssetBundleManager instance;
    private string bundlePath;
    public AssetBundle assetBundle;

    public static AssetBundleManager getInstance()
    {
        if (instance == null)
        {
            instance = new AssetBundleManager();
        }
        return instance;
    }

    /// <summary>
    /// Unloads the bundle and its assets.
    /// </summary>
    public static void DestoryInstance()
    {
        if (instance != null)
        {
            if (instance.assetBundle != null)
            {
                instance.assetBundle.Unload(true);
            }
            instance = null;
        }
    }

    /// <summary>
    /// Loads the bundle at the path unless it is already the loaded one; false when it can't be read.
    /// </summary>
    public bool LoadAssetBundle(string path)
    {
        if (assetBundle != null && bundlePath == path)
        {
            return true;
        }
        if (assetBundle != null)
        {
            assetBundle.Unload(true);
        }
        bundlePath = path;
        assetBundle = AssetBundle.LoadFromFile(path);
        return assetBundle != null;
    }
}
