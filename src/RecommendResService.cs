/*
 * Resource service for the "AppRecommend" module that builds per-level folder and file paths on
 * top of the base class's GetItemPath. RequestResList uses the shared cache stamps to decide
 * whether to fetch the resource list, and hands the result to UpdateList. Every bundle folder ends
 * in "resource_android/" whatever the platform.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecommendResService : ResService<RecommendResInfo>
{
    private static RecommendResService instance = null;

    public static RecommendResService getInstance ()
    {
        if (instance == null)
        {
            instance = new RecommendResService ();
        }

        return instance;
    }

    public RecommendResService ()
    {
        this.ModuleName = "AppRecommend";
    }

    public void UpdateList (IList<RecommendResInfo> apiGenericList)
    {
        // The delegate passed for each stored and fetched item pair is empty.
        UpdateList (apiGenericList, delegate (RecommendResInfo resInfo, RecommendResInfo apiResInfo)
        {
        });
    }

    public void RequestResList() {
        IList<RecommendResInfo> cachedList = GetList ();

        CommonCacheTimeInfo cacheTime = CommonCacheTimeService.getInstance().CacheTime;
        // Fetches when there is no cached list, when the local package stamp is 0, or when it lags
        // the server stamp. For example, LocalAppRecommendPackage 5 against AppRecommendPackage 7
        // sends a request. After a failure the stamp stays behind, so the next call retries.
        if (cachedList == null
            || cachedList.Count == 0
            || cacheTime.LocalAppRecommendPackage == 0
            || cacheTime.LocalAppRecommendPackage < cacheTime.AppRecommendPackage)
        {
            RecommendDal dal = new RecommendDal();
            GameManager.Instance.StartCoroutine(dal.GetResList(delegate (bool isOk, string msg, IList<RecommendResInfo> resInfoList)
            {
                if (isOk)
                {
                    CommonCacheTimeInfo cache = CommonCacheTimeService.getInstance().CacheTime;
                    cache.LocalAppRecommendPackage = cache.AppRecommendPackage;
                    CommonCacheTimeService.getInstance().SaveConfig();

                    UpdateList(resInfoList);
                }
            }));
        }
    }

    int downloadCount = 0;
    /// <summary>
    /// Adds to a running total rather than setting it: from 0, calls with 3 and then -1 return 3
    /// and then 2.
    /// </summary>
    public int SetDownloadCount (int count)
    {
        this.downloadCount += count;
        return downloadCount;
    }

    public string GetCommonPath (int levelId)
    {
        return GetItemPath (levelId) + "Common/";
    }

    public string GetVideoPath (int levelId)
    {
        return GetItemPath (levelId) + "Video/";
    }

    public string GetVideoFilePath (int levelId, string videoName)
    {
        return GetVideoPath (levelId) + videoName;
    }

    public string GetGamePath (int levelId)
    {
        return GetItemPath (levelId) + "Game/";
    }

    /// <summary>
    /// Game assembly path, e.g. item 3 gives GetItemPath(3) + "Game/dll/LanbetroProject.dll".
    /// </summary>
    public override string GetDllFilePath (int itemId)
    {
        return GetGamePath (itemId) + "dll/" + "LanbetroProject.dll";
    }

    public override string GetAssetBundlePath (int itemId)
    {
        return GetGamePath (itemId) + "resource_android/";
    }

    public string GetPractisePath (int levelId)
    {
        return GetItemPath (levelId) + "Practise/";
    }

    public string GetPractiseDllFilePath (int itemId)
    {
        return GetPractisePath (itemId) + "dll/" + "LanbetroProject.dll";
    }

    public string GetPractiseAssetBundlePath (int itemId)
    {
        return GetPractisePath (itemId) + "resource_android/";
    }

    public string GetWritePath (int levelId)
    {
        return GetItemPath (levelId) + "Write/";
    }

    public string GetWriteAssetBundlePath (int itemId)
    {
        return GetWritePath (itemId) + "resource_android/";
    }

    /// <summary>
    /// Card bundles sit directly under the item folder, not under Game/, Practise/ or Write/.
    /// </summary>
    public string GetCardAssetBundlePath (int itemId)
    {
        return GetItemPath (itemId) + "Card/" + "resource_android/";
    }
}
