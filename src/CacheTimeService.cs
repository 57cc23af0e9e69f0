using System.IO;
using UnityEngine;

/// <summary>
/// Lazily created singleton that stores the server's level-data stamps next to the local copies used
/// to decide when the level list and the level resource list are refetched.
/// </summary>
public class CacheTimeService
{
    private static CacheTimeService instance = null;
    private const string LOCAL_CACHE_CONFIG_NAME = "CacheTime.txt";

    public static CacheTimeService getInstance ()
    {
        if (instance == null)
        {
            instance = new CacheTimeService ();
        }

        return instance;
    }

    string configPath;
    public CacheTimeService ()
    {
        string localPath = PathHelper.GetConfigPath ();
        this.configPath = localPath + LOCAL_CACHE_CONFIG_NAME;
    }

    /// <summary>
    /// A failed request is ignored. Otherwise the API fields are copied into the cached value, so the
    /// Local* stamps recorded earlier are kept, and the file is saved.
    /// </summary>
    public void RequestCacheTime() {

        LevelDal dal = new LevelDal();
        GameManager.Instance.StartCoroutine(dal.GetCacheTime(delegate (bool isOk, CacheTimeInfo cacheInfo)
        {
            if (isOk && cacheInfo != null)
            {
                cacheInfo.CopyApiValue(CacheTime);
                SaveConfig();
            }
        }));
    }

    CacheTimeInfo cacheTime;
    /// <summary>
    /// Reads from disk on first access. When the file is absent or unreadable it falls back to a
    /// fresh object with zeroed stamps, so callers never receive null.
    /// </summary>
    public CacheTimeInfo CacheTime {
        get {
            if (this.cacheTime == null)
            {
                if (File.Exists(this.configPath))
                {
                    string configText = FileUtil.LoadFile(configPath);

                    if (!string.IsNullOrEmpty(configText))
                    {
                        this.cacheTime = JsonHelper.getModel<CacheTimeInfo>(configText);
                    }
                }
            }

            if (this.cacheTime == null)
            {
                this.cacheTime = new CacheTimeInfo();
            }

            return this.cacheTime;
        }
    }

    /// <summary>
    /// Does nothing until the getter has filled the cached value.
    /// </summary>
    public void SaveConfig ()
    {
        if (cacheTime == null) {
            return;
        }

        string configText = JsonUtility.ToJson (cacheTime);
        FileUtil.WriteToFile (configText, this.configPath, true);
    }
}
