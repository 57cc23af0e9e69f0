/*
 * Keeps the list of recommended apps in memory and in a JSON text file under the config directory,
 * and answers lookups for one app type at a time. GetList loads the file lazily. RequestList
 * compares cache stamps from CommonCacheTimeService and downloads a fresh list through a coroutine
 * on GameManager. SetList stores that list and rewrites the file through SaveConfig. GetBundleId
 * and GetAppUrl read the matching entry via GetInfo and fall back to fixed values. A separate map
 * of install flags lives only in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class AppListService
{
    private static AppListService instance = null;
    private const string APP_LIST_CONFIG_NAME = "AppList.txt";

    public static AppListService getInstance ()
    {
        if (instance == null)
        {
            instance = new AppListService ();
        }

        return instance;
    }

    IList<AppInfo> appList;
    string configPath;

    public AppListService ()
    {
        string localPath = PathHelper.GetConfigPath ();
        // The file name is added by plain concatenation, so the directory string from
        // GetConfigPath must carry its own trailing separator.
        this.configPath = localPath + APP_LIST_CONFIG_NAME;

        this.dicAppInstallStatus = new Dictionary<AppRecommendType, bool> ();
    }

    /// <summary>
    /// Returns the cached list, reading the file only while the cache is null or empty. If the file
    /// is missing or blank, the result stays null or the earlier empty list, so callers must handle
    /// null.
    /// </summary>
    public IList<AppInfo> GetList ()
    {
        if (this.appList == null
            || this.appList.Count == 0)
        {
            if (File.Exists (this.configPath))
            {
                string configText = FileUtil.LoadFile (configPath);

                if (!string.IsNullOrEmpty (configText))
                {
                    this.appList = new List<AppInfo> (JsonHelper.getArrayForWrapper<AppInfo> (configText));
                }
            }
        }

        return this.appList;
    }

    public void RequestList ()
    {
        IList<AppInfo> cachedList = GetList ();
        CommonCacheTimeInfo cacheTime = CommonCacheTimeService.getInstance().CacheTime;
        // Downloads again when nothing is cached, when the local stamp is still 0, or when it is
        // older than the server stamp. For example, LocalAppList 4 against AppList 6 sends a
        // request, while 6 against 6 keeps the cached list.
        if (cachedList == null
            || cachedList.Count == 0
            || cacheTime.LocalAppList == 0
            || cacheTime.LocalAppList < cacheTime.AppList)
        {
            RecommendDal dal = new RecommendDal();
            GameManager.Instance.StartCoroutine(dal.GetAppList(delegate (bool isOk, string msg, IList<AppInfo> list)
            {
                // Only a successful reply moves the local stamp, so after a failure the stamps
                // still differ and the next call retries. The stamp is saved before SetList writes
                // the list.
                if (isOk)
                {
                    CommonCacheTimeInfo cache = CommonCacheTimeService.getInstance().CacheTime;
                    cache.LocalAppList = cache.AppList;
                    CommonCacheTimeService.getInstance().SaveConfig();

                    SetList(list);
                }
            }));
        }
    }

    /// <summary>
    /// Passing null clears the cache, but SaveConfig then returns early and leaves the old file,
    /// which the next GetList reads back.
    /// </summary>
    public void SetList (IList<AppInfo> list)
    {
        this.appList = list;
        SaveConfig ();
    }

    public AppInfo GetInfo(AppRecommendType appType) {

        // Each known type maps to a fixed id compared with AppInfo.AppId. An unlisted type keeps
        // the empty string. The loop returns the first match, or null when the list is null or
        // nothing matches.
        string appName = "";
        switch (appType) {

            case AppRecommendType.Chinese: {
                    appName = "shizi";
                }
                break;
            case AppRecommendType.English: {
                    appName = "english";
                }
                break;
            case AppRecommendType.Math: {
                    appName = "shuxue";
                }
                break;
            case AppRecommendType.Spell: {
                    appName = "pinyin";
                }
                break;
            case AppRecommendType.Paradise: {
                    appName = "leyuan";
                }
                break;
            default:
                break;
        }

        AppInfo appInfo = null;
        if (GetList() != null) {

            foreach (AppInfo info in GetList()) {
                if (info.AppId == appName) {
                    appInfo = info;
                    break;
                }
            }
        }
        return appInfo;
    }

    public string GetBundleId(AppRecommendType appType) {
        string bundleId = string.Empty;


        AppInfo appInfo = GetInfo(appType);
        if (appInfo != null) {
            bundleId = appInfo.PackageName;
        }

        // The server-supplied PackageName wins. A fixed package name is used only when there is no
        // entry or its PackageName is empty, and an unlisted type yields an empty string.
        if (string.IsNullOrEmpty(bundleId)) {
            switch (appType) {
                case AppRecommendType.Chinese: {
                        bundleId = "com.dorsavik.app.chinese";
                    }
                    break;
                case AppRecommendType.English: {
                        bundleId = "com.dorsavik.app.english";
                    }
                    break;
                case AppRecommendType.Math: {
                        bundleId = "com.dorsavik.app.math";
                    }
                    break;
                case AppRecommendType.Spell: {
                        bundleId = "com.dorsavik.pinying";
                    }
                    break;
                case AppRecommendType.Paradise: {
                        bundleId = "com.dorsavik.lanbetro.erge";
                    }
                    break;
                default:
                    break;
            }
        }
        return bundleId;
    }

    public string GetAppUrl(AppRecommendType appType) {

        string downloadUrl = string.Empty;

        AppInfo appInfo = GetInfo(appType);
        if (appInfo != null) {
            if (Application.platform == RuntimePlatform.Android) {
                
                downloadUrl = appInfo.DownloadUrlAndroid;
            } else {
                downloadUrl = appInfo.DownloadUrlIos;
            }
        }

        // The fixed store links apply only off Android. On Android, a missing entry or an empty
        // DownloadUrlAndroid returns an empty string.
        if (string.IsNullOrEmpty(downloadUrl) && Application.platform != RuntimePlatform.Android) {
            switch (appType) {
                case AppRecommendType.Chinese: {

                        downloadUrl = "https://apps.apple.com/app/idYOUR_CHINESE_APP_ID";
                    }
                    break;
                case AppRecommendType.English: {

                        downloadUrl = "https://apps.apple.com/app/idYOUR_ENGLISH_APP_ID";
                    }
                    break;
                case AppRecommendType.Math: {

                        downloadUrl = "https://apps.apple.com/app/idYOUR_MATH_APP_ID";
                    }
                    break;
                case AppRecommendType.Spell: {

                        downloadUrl = "https://apps.apple.com/app/idYOUR_SPELL_APP_ID";
                    }
                    break;
                case AppRecommendType.Paradise: {

                        downloadUrl = "https://apps.apple.com/app/idYOUR_PARADISE_APP_ID";

                    }
                    break;
                default:
                    break;
            }
        }

        return downloadUrl;

    }

    /// <summary>
    /// Builds the JSON array by hand: each item's JsonUtility output is joined with commas and
    /// wrapped in brackets. Two items give "[{…},{…}]" and an empty list gives "[]". A null list
    /// writes nothing.
    /// </summary>
    public void SaveConfig ()
    {
        if (this.appList == null)
            return;
        StringBuilder sb = new StringBuilder ();
        foreach (AppInfo info in this.appList)
        {
            string json = JsonUtility.ToJson (info);
            if (json != string.Empty)
            {
                if (sb.Length > 0)
                {
                    sb.Append (",");
                }
                sb.Append (json);
            }
        }
        sb.Insert (0, "[");
        sb.Append ("]");
        FileUtil.WriteToFile (sb.ToString (), this.configPath, true);
    }

    Dictionary<AppRecommendType, bool> dicAppInstallStatus;
    public void SetAppInstall (AppRecommendType recommendType, bool install)
    {
        if (this.dicAppInstallStatus.ContainsKey (recommendType))
        {
            this.dicAppInstallStatus[recommendType] = install;
        }
        else
        {
            this.dicAppInstallStatus.Add (recommendType, install);
        }
    }

    /// <summary>
    /// A type never passed to SetAppInstall reports false.
    /// </summary>
    public bool CheckAppInstall (AppRecommendType recommendType)
    {
        return this.dicAppInstallStatus.ContainsKey (recommendType) && this.dicAppInstallStatus[recommendType];
    }
}
