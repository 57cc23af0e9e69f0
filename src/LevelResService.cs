/*
 * Keeps the local list of level resource records, stored as a JSON array in LevelRes.txt under the
 * config path, in step with the level list from the server. GetList loads the file lazily into a
 * shared field that UpdateList, GetResInfo and CheckVersion all work on. UpdateList merges server
 * entries by GameId, then runs CheckVersion to mark entries whose server version is newer, and
 * finally SaveConfig writes the whole list back. A merge is therefore persisted together with its
 * version check.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class LevelResService
{
	private static LevelResService instance;

	private const string LOCAL_LEVEL_RES_LIST_CONFIG_NAME="LevelRes.txt";

    private IList<LocalLevelResInfo> localLevelResList;
	private string levelResConfigPath;
    
	public static LevelResService getInstance () {
		if (instance == null) {
			instance = new LevelResService ();
		}
		return instance;
	}
	
	/// <summary>
	/// Drops the shared instance, so the next getInstance builds a new one that recomputes the
	/// config path and reloads the list from disk.
	/// </summary>
	public static void DestoryInstance ()
	{
		instance = null;
	}
	
	public LevelResService () {
		levelResConfigPath=PathHelper.GetConfigPath()+LOCAL_LEVEL_RES_LIST_CONFIG_NAME;
	}

    public IList<LocalLevelResInfo> GetList()
    {
        // An empty in-memory list is treated like an unloaded one, so the file is read again on
        // each call until it yields entries. With no file, or an empty file, the current null or
        // empty list is returned.
        if (localLevelResList == null || localLevelResList.Count == 0)
        {
            if (File.Exists(levelResConfigPath))
            {
                string jsonStr = FileUtil.LoadFile(levelResConfigPath);
                if (!string.IsNullOrEmpty(jsonStr))
                {
					localLevelResList = new List<LocalLevelResInfo>(JsonHelper.getArrayForWrapper<LocalLevelResInfo>(jsonStr));
                }
            }
        }
        return localLevelResList;
    }

    public void UpdateList(IList<LevelResInfo> apiLevelList)
    {
        if (apiLevelList != null && apiLevelList.Count > 0)
        {
            // GetList runs first so that a saved file is loaded before the choice is made. The
            // server list is copied in whole only when nothing exists locally.
            if (GetList() == null || localLevelResList.Count == 0)
            {
                if (localLevelResList == null)
                {
                    localLevelResList = new List<LocalLevelResInfo>();
                }
                foreach (LevelResInfo levelRes in apiLevelList)
                {
                    LocalLevelResInfo localLevelRes = new LocalLevelResInfo();
                    localLevelRes.ResId = levelRes.ResId;
                    localLevelRes.GameId = levelRes.GameId;
                    localLevelRes.LevelFile = levelRes.LevelFile;
                    localLevelRes.Version = levelRes.Version;
                    // CheckVersion raises a local version of "0" to 1, so a new entry counts as
                    // outdated there only when its server version is above 1. It is already marked
                    // WaitDownload here either way.
                    localLevelRes.LocalVersion = "0";
                    localLevelRes.DownloadStatus = DownloadStatus.WaitDownload;
					// PreLevelFile starts equal to LevelFile. The merge branch never changes it,
					// so it keeps the first known file name, which CheckVersion uses as the
					// download to delete.
					localLevelRes.PreLevelFile=localLevelRes.LevelFile;
                    localLevelResList.Add(localLevelRes);
                }
            }
            else
            {
                foreach (LevelResInfo apiLevel in apiLevelList)
                {
                    bool isCreate = false;
                    foreach (LocalLevelResInfo level in localLevelResList)
                    {
                        // Only the first record with a matching GameId is updated, and only its
                        // LevelFile and Version change; ResId, LocalVersion and the download state
                        // are kept. If the server list repeats a GameId, the later entry
                        // overwrites the earlier one.
                        if (level.GameId == apiLevel.GameId)
                        {
                            level.LevelFile = apiLevel.LevelFile;
                            level.Version = apiLevel.Version;
                            isCreate = true;
                            break;
                        }
                    }

                    if (!isCreate)
                    {
                        LocalLevelResInfo level = new LocalLevelResInfo();
                        level.ResId = apiLevel.ResId;
                        level.GameId = apiLevel.GameId;
						level.PreLevelFile = apiLevel.LevelFile;
                        level.LevelFile = apiLevel.LevelFile;
                        level.Version = apiLevel.Version;
                        level.LocalVersion = "0";
                        level.DownloadStatus = DownloadStatus.WaitDownload;

                        localLevelResList.Add(level);
                    }
                }
            }
        }
        // These run even when the server list is null or empty, so the version check and a save
        // still happen.
        CheckVersion();
        SaveConfig();
    }
    //保存配置文件
    public void SaveConfig()
    {
        if (localLevelResList == null)
        {
            return;
        }
        StringBuilder strBuilder = new StringBuilder();
        foreach (LocalLevelResInfo level in localLevelResList)
        {
            string jsonstr = JsonUtility.ToJson(level);
            if (jsonstr != string.Empty)
            {
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append(",");
                }
                strBuilder.Append(jsonstr);
            }
        }
		// The brackets are added after the loop, so an empty list is written as "[]". A null list
		// returns early and leaves the file untouched.
		strBuilder.Insert (0, "[");
		strBuilder.Append ("]");
		FileUtil.WriteToFile (strBuilder.ToString (), levelResConfigPath, true);
    }
    //根据关卡的编号获取关卡资料实体类
    public LocalLevelResInfo GetResInfo(int gameId)
    {
        IList<LocalLevelResInfo> list = this.GetList();
        LocalLevelResInfo level = null;
        if (list != null && list.Count > 0)
        {
            foreach (LocalLevelResInfo info in list)
            {
                if (info.GameId == gameId)
                {
                    level = info;
                    break;
                }
            }
        }
        return level;
    }

	public bool NoCheckFileExist(){
		return false;
	}
    
    public void CheckVersion()
    {
        IList<LocalLevelResInfo> list = this.GetList();
        if (list == null)
        {
            return;
        }
        foreach (LocalLevelResInfo level in list)
        {
            float apiVersion;
            // Both versions are parsed as floats, with 1 used both for unparsable values and as a
            // floor. So "2" against "0" compares 2 > 1 and marks the entry, while "1" against "0"
            // compares 1 > 1 and leaves it as it is.
            if (!float.TryParse(level.Version, out apiVersion))
            {
                apiVersion = 1;
            }

            float localVersion;
            if (!float.TryParse(level.LocalVersion, out localVersion))
            {
                localVersion = 1;
            }
        
            if (localVersion < 1f)
            {
                localVersion = 1f;
            }
            
            if (apiVersion < 1f)
            {
                apiVersion = 1f;
            }

            // When the server is newer, a download that is not yet unpacked is deleted from its
            // save path, found by its earlier file name; an unpacked one is only flagged with
            // UpdateLevel. A failed delete is just logged, and the entry is still marked for
            // download.
            if (apiVersion > localVersion)
            {
                //清理已经不再使用的本地文件
                if (!level.IsUnZiped)
                {
					string downloadSavePath =PathHelper.GetDownloadSavePath( level.PreLevelFile);
                    if (File.Exists(downloadSavePath))
                    {
                        try
                        {
                            File.Delete(downloadSavePath);
                        }
                        catch (Exception ex)
                        {
                            Debug.Log("Delete " + downloadSavePath + " error:" + ex.Message);
                        }
                    }
                }
                else
                {
                    level.UpdateLevel = true;
                }
                level.DownloadStatus = DownloadStatus.WaitDownload;
            }
        }
    }
}
