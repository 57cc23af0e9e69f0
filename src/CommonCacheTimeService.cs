/*
 * Holds one set of cache stamps, loaded from a JSON file on first read and written back by
 * SaveConfig. AppListService and RecommendResService compare its local and server stamps to decide
 * whether to download. RequestCacheTime fetches fresh values through a coroutine and saves them.
 */
using System.IO;
using UnityEngine;

public class CommonCacheTimeService
{
    private static CommonCacheTimeService instance = null;
    private const string LOCAL_CACHE_CONFIG_NAME = "CommonCacheTime.txt";

    public static CommonCacheTimeService getInstance ()
    {
        if (instance == null)
        {
            instance = new CommonCacheTimeService ();
        }

        return instance;
    }

    string configPath;
    public CommonCacheTimeService ()
    {
        string localPath = PathHelper.GetConfigPath ();
        this.configPath = localPath + LOCAL_CACHE_CONFIG_NAME;
    }

    public void RequestCacheTime() {

        CommonDal dal = new CommonDal();
        GameManager.Instance.StartCoroutine(dal.GetCacheTime(delegate (CommonCacheTimeInfo cacheInfo)
        {
            // A null reply is ignored. CacheTime never returns null, so the else branch is the one
            // that runs: CopyApiValue is called on the fetched object with the stored one, and the
            // stored object is then saved.
            if (cacheInfo != null)
            {
                CommonCacheTimeInfo info = CacheTime;
                if (info == null)
                {
                    info = cacheInfo;
                }
                else
                {
                    cacheInfo.CopyApiValue(info);
                }
                SaveConfig();
            }
        }));
    }

    CommonCacheTimeInfo cacheTime;
    public CommonCacheTimeInfo CacheTime {
        get {
            if (this.cacheTime == null)
            {
                if (File.Exists(this.configPath))
                {
                    string configText = FileUtil.LoadFile(configPath);

                    if (!string.IsNullOrEmpty(configText))
                    {
                        this.cacheTime = JsonHelper.getModel<CommonCacheTimeInfo>(configText);
                    }
                }
            }

            // Without a file or readable content, a new object with AppRecommendRes and
            // AppRecommendPackage at 0 is used, so the getter never returns null.
            if (this.cacheTime == null)
            {
                this.cacheTime = new CommonCacheTimeInfo();
                this.cacheTime.AppRecommendRes = 0;
                this.cacheTime.AppRecommendPackage = 0;
            }

            return this.cacheTime;

        }
        // Assigning a new object does not save it; SaveConfig has to be called to persist it.
        set {
            this.cacheTime = value;
        }
    }

    public void SaveConfig ()
    {
        if (cacheTime == null) {
            return;
        }

        string configText = JsonUtility.ToJson (cacheTime);
        FileUtil.WriteToFile (configText, this.configPath, true);
    }
}
