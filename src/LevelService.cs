/*
 * Caches per-category lists of level records and persists each one to its own JSON array file,
 * LevelList_<id>.txt, in the config directory. SetList is the only method that fills the cache,
 * and it saves at once. GetList and GetInfo read the cache first and fall back to the category's
 * file.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class LevelService
{
    private static LevelService instance;
    private IDictionary<int, IList<LevelInfo>> dicLevels;
    private string configDir;
    public int CategoryId;

    public static LevelService getInstance()
    {
        if (instance == null)
        {
            instance = new LevelService();
        }

        return instance;
    }

    public static void DestoryInstance()
    {
        instance = null;
    }

    public LevelService()
    {
        configDir = PathHelper.GetConfigPath();
        dicLevels = new Dictionary<int, IList<LevelInfo>>();
    }

    /// <summary>
    /// Category 3 gives configDir + "LevelList_3.txt"; configDir is joined directly, with no
    /// separator added.
    /// </summary>
    private string GetFilePath(int categoryId)
    {
        return configDir + "LevelList_" + categoryId + ".txt";
    }

    /// <summary>
    /// A list read from disk is returned but not stored in dicLevels, so each call for an uncached
    /// or empty category reads the file again. Returns null when neither the cache nor the file
    /// holds data.
    /// </summary>
    public IList<LevelInfo> GetList(int categoryId)
    {
        IList<LevelInfo> list = null;

        if (dicLevels.ContainsKey(categoryId))
        {
            list = dicLevels[categoryId];
        }

        if (list == null || list.Count == 0)
        {
            string filePath = GetFilePath(categoryId);
            if (File.Exists(filePath))
            {
                string jsonStr = FileUtil.LoadFile(filePath);
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    list = new List<LevelInfo>(JsonHelper.getArrayForWrapper<LevelInfo>(jsonStr));
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Replaces or adds the cached list, then writes it out, so the cache and the file match after
    /// each call. Passing null caches null and skips the write.
    /// </summary>
    public void SetList(IList<LevelInfo> list, int categoryId)
    {
        if (dicLevels.ContainsKey(categoryId))
        {
            dicLevels[categoryId] = list;
        }
        else
        {
            dicLevels.Add(categoryId, list);
        }
        SaveConfig(categoryId);
    }

    /// <summary>
    /// Linear search that returns the first record with this GameId, or null.
    /// </summary>
    public LevelInfo GetInfo(int gameId, int categoryId)
    {
        LevelInfo result = null;
        IList<LevelInfo> list = GetList(categoryId);
        if (list != null)
        {
            foreach (LevelInfo level in list)
            {
                if (level.GameId == gameId)
                {
                    result = level;
                    break;
                }
            }
        }
        return result;
    }

    //保存配置文件
    public void SaveConfig(int categoryId)
    {
        // A cached key wins even when its value is null, which ends the save without writing. For
        // an uncached category, the file's own content is read and written back.
        IList<LevelInfo> list = dicLevels.ContainsKey(categoryId) ? dicLevels[categoryId] : GetList(categoryId);
        if (list == null)
        {
            return;
        }
        StringBuilder strBuilder = new StringBuilder();
        foreach (LevelInfo level in list)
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
        strBuilder.Insert(0, "[");
        strBuilder.Append("]");
        FileUtil.WriteToFile(strBuilder.ToString(), GetFilePath(categoryId), true);
    }
}
