/*
 * A lazily created single instance that gives ChineseSceneHelper the level's word list and its
 * practise scene names. The word list is the same five entries, ids 1 to 5, for every levelId.
 * Practise names come from a comma-separated config.txt that is read on first use and cached until
 * ClearCache.
 */
using DragonBones;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ChineseService
{
    private static ChineseService instance;
    private string[] arrConfig;
    public static ChineseService GetInstance()
    {
            if (instance == null)
            {
                instance = new ChineseService();
            }
            return instance;
    }

    public List<ChineseInfo> GetChineseByLevelId(int levelId)
    {
        List <ChineseInfo> list = new List<ChineseInfo>();
        list.Add(GetChinese(1, "一"));
        list.Add(GetChinese(2,"二"));
        list.Add(GetChinese(3, "三"));
        list.Add(GetChinese(4, "人"));
        list.Add(GetChinese(5, "个"));
        return list;
    }

    private ChineseInfo GetChinese(int wordId, string word)
    {
        ChineseInfo chineseInfo = new ChineseInfo();
        chineseInfo.wordId = wordId;
        chineseInfo.word = word;
        return chineseInfo;
    }

    /// <summary>
    /// Position is 1-based, and 0 or less maps to the first entry; with "a,b,c" in config.txt,
    /// position 2 gives PractiseSceneName + "b". A cached config is reused whatever levelId is
    /// passed, and a missing, empty or too short config gives an empty string.
    /// </summary>
    public string GetPractiseSceneName(int levelId, int position)
    {
        string sceneName = string.Empty;
        if (arrConfig == null)
        {
            GetPractiseConfig(levelId);
        }
        int index = position - 1;
        if (index < 0)
        {
            index = 0;
        }
        if (arrConfig != null && arrConfig.Length > index)
        {
            sceneName = ChineseAppConst.PractiseSceneName + arrConfig[index];
        }
        return sceneName;
    }

    public void ClearCache()
    {
        arrConfig = null;
    }

    /// <summary>
    /// Leaves arrConfig null when the file is missing or empty, so the next lookup tries again;
    /// entries are split on commas only, so any spaces around them stay part of the scene names.
    /// </summary>
    private void GetPractiseConfig(int levelId)
    {
        string filePath = RecommendResService.getInstance().GetPractisePath(levelId) + "config.txt";
        bool isExists = File.Exists(filePath);
        if (!isExists)
        {
            return;
        }
        string content = FileUtil.LoadFile(filePath);
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        arrConfig = content.Split(',');
    }
}
