/*
 * Keeps a per-module list of downloadable resources in a JSON config file and decides which
 * entries need downloading. GetList lazily loads the list from Config/Res.txt under the module
 * directory, and UpdateList merges a server list into it by ResId. Each merge is followed by
 * CheckVersion, which flags entries whose server version is newer, and SaveConfig, which writes
 * the whole list back. The path helpers build every location from PathHelper's save directory plus
 * ModuleName, so ModuleName must be set before any call. Subclasses can override the paths, the
 * config name and the merge, and can pass callbacks to fill extra fields of T.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

/// <summary>
/// 资源服务基类，主要用来管理下载资源
/// </summary>
public class ResService<T> where T : ResInfo, new()
{
    /// <summary>
    /// 模块名,与配置文件相关
    /// </summary>
    public string ModuleName;

    /// <summary>
    /// Cached list shared by the methods here. It stays null until it is loaded from file or filled
    /// by UpdateList.
    /// </summary>
    protected IList<T> localResList;//本地列表
    /// <summary>
    /// 获取本地列表
    /// </summary>
    public virtual IList<T> GetList()
    {
        // The file is read again only while the cache is null or empty. A missing or empty file
        // leaves the result null, or leaves the previous empty list in place.
        if (localResList == null || localResList.Count == 0)
        {
            string filePath = GetConfigPath() + GetConfigName();
            if (File.Exists(filePath))
            {
                string json = FileUtil.LoadFile(filePath);

                if (!string.IsNullOrEmpty(json))
                {
                    localResList = new List<T>(JsonHelper.getArrayForWrapper<T>(json));
                }
            }
        }
        return localResList;
    }

    /// <summary>
    /// 更新列表
    /// </summary>
    /// <param name="apiList">从接口获取到的列表</param>
    /// <param name="HandleInfo">处理资源信息,用于初始化扩展字段缺省值</param>
    /// <param name="HandleExistInfo">处理已存在的资源,用于更新已存在的资源</param>
    protected virtual void UpdateList(IList<T> apiList, Action<T, T> HandleInfo, Action<T, T> HandleExistInfo = null)
    {
        // A null or empty server list changes nothing, but CheckVersion and SaveConfig below still
        // run.
        if (apiList != null && apiList.Count > 0)
        {
            // With no local entries, every server item is copied into a fresh T with this
            // service's ModuleName, and HandleInfo then receives the new item and its source.
            if (localResList == null || localResList.Count == 0)//本地资源列表为空
            {
                if (localResList == null)
                    localResList = new List<T>();

                for (int i = 0; i < apiList.Count; i++)
                {
                    T api = apiList[i];
                    T item = new T();
                    item.ResId = api.ResId;
                    item.LevelId = api.LevelId;
                    item.LevelFile = api.LevelFile;
                    item.Version = api.Version;
                    item.ModuleName = ModuleName;
                    item.SizeByte = api.SizeByte;
                    if (HandleInfo != null)
                        HandleInfo(item, api);

                    localResList.Add(item);

                }
            }
            else//本地资源列表不为空
            {
                for (int i = 0; i < apiList.Count; i++)
                {
                    T api = apiList[i];
                    bool isExists = false;
                    for (int j = 0; j < localResList.Count; j++)
                    {
                        T existing = localResList[j];
                        // Entries are matched by ResId. A match takes the server's file, version
                        // and size but keeps its own LevelId and any local fields. Only the first
                        // local entry with that id is updated.
                        if (existing.ResId == api.ResId)
                        {
                            isExists = true;
                            existing.LevelFile = api.LevelFile;
                            existing.Version = api.Version;
                            existing.SizeByte = api.SizeByte;

                            if (HandleExistInfo != null)
                                HandleExistInfo(existing, api);

                            break;
                        }
                    }
                    // Server items with no matching ResId are appended the same way as in the
                    // empty-list case.
                    if (!isExists)
                    {
                        T item = new T();
                        item.ResId = api.ResId;
                        item.LevelId = api.LevelId;
                        item.LevelFile = api.LevelFile;
                        item.Version = api.Version;
                        item.ModuleName = ModuleName;
                        item.SizeByte = api.SizeByte;
                        if (HandleInfo != null)
                            HandleInfo(item, api);
                        localResList.Add(item);
                    }
                }
            }


        }

        // The version check comes before saving so that the download flags it sets are written to
        // the config.
        CheckVersion();

        //更新本地列表完成，保存配置信息到本地
        SaveConfig();
    }


    /// <summary>
    /// 根据关卡ID获取资源信息
    /// </summary>
    public virtual T GetResInfo(int levelId)
    {
        //获取资源列表信息
        IList<T> resList = GetList();
        T resInfo = null;
        //判断列表是否有信息

        if (resList != null && resList.Count > 0)
        {
            for (int i = 0; i < resList.Count; i++)
            {
                // Returns the first entry whose LevelId matches, or null when there is no match or
                // no list could be loaded.
                if (resList[i].LevelId == levelId)
                {
                    resInfo = resList[i];
                    break;
                }
            }

        }
        return resInfo;
    }

    /// <summary>
    /// 创建指定结构的资源文件夹
    /// </summary>
    public virtual void CreateResPath(int itemId)
    {
        string path = GetItemPath(itemId);

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

    }

    /// <summary>
    /// 保存配置信息到本地
    /// </summary>
    public void SaveConfig()
    {
        if (localResList == null)
            return;

        // Builds a JSON array by hand from each item's JsonUtility output: two items give
        // "[{...},{...}]" and an empty list gives "[]".
        StringBuilder sb = new StringBuilder();
        foreach (T resInfo in localResList)
        {
            string json = JsonUtility.ToJson(resInfo);
            if (json != string.Empty)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(json);
            }
        }
        sb.Insert(0, "[");
        sb.Append("]");
        string path = GetConfigPath();
        // The config directory is created on the first save so that the write has a folder to go
        // to.
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        path += GetConfigName();

        FileUtil.WriteToFile(sb.ToString(), path, true);

    }

    #region 获取各种路径
    /// <summary>
    /// 获取模块路径
    /// </summary>
    public virtual string GetModulePath()
    {
        return PathHelper.GetSaveDirectory() + ModuleName + "/";
    }

    /// <summary>
    /// 获取配置目录
    /// </summary>
    public virtual string GetConfigPath()
    {
        return GetModulePath() + "Config/";
    }

    /// <summary>
    /// 获取配置文件名称
    /// </summary>
    protected virtual string GetConfigName()
    {
        return "Res.txt";
    }
    /// <summary>
    /// 获取指定章节的资源路径
    /// </summary>
    public virtual string GetItemPath(int itemId)
    {
        string result = GetModulePath();
        // An itemId of 0 means the module directory itself. Any other id gets its own folder, so 5
        // gives the module path plus "Item5/".
        if (itemId == 0)
            return result;
        else
            return result + "Item" + itemId + "/";
    }
    /// <summary>
    /// 获取指定章节的脚本文件
    /// </summary>
    public virtual string GetDllFilePath(int itemId)
    {
        return GetItemPath(itemId) + "dll/LanbetroProject.dll";
    }

    /// <summary>
    /// 获取指定章节的安卓资源
    /// </summary>
    public virtual string GetAssetBundlePath(int itemId)
    {
        return GetItemPath(itemId) + "resource_android/";
    }

    /// <summary>
    /// 获取资源包文件路径
    /// </summary>
    public virtual string GetAssetBundleFilePath(int itemId,string fileName)
    {
        return GetAssetBundlePath(itemId) + fileName;
    }

    /// <summary>
    /// 获取章节下载文件等保存目录
    /// </summary>
    public virtual string GetDownloadSavePath(string fileUrl)
    {
        // A null or empty URL gives an empty path. Otherwise the file name after the last slash is
        // placed directly in the module directory, so ".../pack/a.zip" becomes the module path
        // plus "a.zip", and a URL with no slash is used whole.
        if (string.IsNullOrEmpty(fileUrl))
            return string.Empty;

        //移动地址
        string result = GetModulePath();

        //获取文件名
        string fileName = fileUrl.Substring(fileUrl.LastIndexOf("/") + 1);

        return result + fileName;
    }
    #endregion

    /// <summary>
    /// 检测版本
    /// </summary>
    public virtual void CheckVersion()
    {
        IList<T> list = GetList();

        if (list == null || list.Count == 0)
        {
            return;
        }
        foreach (T item in list)
        {
            float apiVersion = 0;//线上的版本
            float localVersion = 0;//本地的版本

            // Unparseable versions count as 0.1, and both versions are raised to at least 0.1.
            // Versions compare as decimal numbers: a server "1.2" against an empty local version
            // (0.1) needs an update, while "1.10" reads as 1.1 and is lower than "1.9".
            if (!float.TryParse(item.Version, out apiVersion))
            {
                apiVersion = 0.1f;
            }
            if (!float.TryParse(item.LocalVersion, out localVersion))
            {
                localVersion = 0.1f;
            }

            if (localVersion < 0.1f) localVersion = 0.1f;//确保本地初始无本地版本时，版本号从0.1开始
            if (apiVersion < 0.1f) apiVersion = 0.1f;//确保服务器不发布0.1以下的版本
            if (apiVersion > localVersion)//线上版本大于本地版本，则需要更新
            {
                //判断是否已经解压，如果已经解压则更新章节,否则则更新下载archive压缩包资源
                if (!item.IsUnZiped)//压缩包还未解压,则更新下载archive压缩包资源
                {
                    // For an entry not yet unzipped, the archive named by PreLevelFile is deleted
                    // so that the newer one is fetched. A failed delete is only logged.
                    string archivePath = GetDownloadSavePath(item.PreLevelFile);
                    if (File.Exists(archivePath))
                    {
                        try
                        {
                            File.Delete(archivePath);
                        }
                        catch (Exception e)
                        {
                            Debug.Log("Delete " + archivePath + " error:" + e.Message);
                        }
                    }
                }
                else//章节已经解压
                    item.UpdateLevel = true;

                // Every outdated entry, unzipped or not, is set to wait for download.
                item.DownloadStatus = DownloadStatus.WaitDownload;
            }
        }
    }


}
