/*
 * Builds the on-disk folder layout from one save root: the Temps folder beside Assets in the
 * editor, or persistentDataPath in a player. Every directory path ends with "/", so callers append
 * names directly. A level lives under root/Levels/Game{id}/, with dll/ and resource_android/
 * inside. InitPath creates the root's Config and Levels folders, plus StreamingAssets in the
 * editor, and CreateLevelPath creates one game folder on demand.
 */
using System;
using System.IO;
using UnityEngine;


/// <summary>
/// 存贮地址规则
/// </summary>
public class PathHelper
{
    /// <summary>
    /// 配置文件存储目录
    /// </summary>
    public static string ConfigDirectory = "Config";

    public  static string VideoDirector = "Video";

    /// <summary>
    /// 单个关卡存储目录名
    /// </summary>
    public static string LevelGameDirectory = "Levels";
    
    


    /// <summary>
    /// 关卡的DLL文件
    /// </summary>
    public static string LevelDll = "LanbetroProject.dll";


    public static void InitPath()
    {
        if (Application.isEditor && !Directory.Exists(Application.streamingAssetsPath))
        {
            Directory.CreateDirectory(Application.streamingAssetsPath);
        }

        if (!Directory.Exists(GetConfigPath()))
        {
            Directory.CreateDirectory(GetConfigPath());
        }


        if (!Directory.Exists(GetLevelRootPath()))
        {
            Directory.CreateDirectory(GetLevelRootPath());
        }
    }

    public static void CreateLevelPath(int gameId)
    {
        string path = GetLevelPath(gameId);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }


    public static string GetConfigPath()
    {
        return GetSaveDirectory() + ConfigDirectory +"/";
    }

    /// <summary>
    /// 获取关卡根目录
    /// </summary>
    public static string GetLevelRootPath()
    {
        return GetSaveDirectory() + LevelGameDirectory + "/";
    }

    /// <summary>
    /// 获取关卡目录
    /// </summary>
    public static string GetLevelPath(int gameId)
    {
        string rootPath = GetLevelRootPath();
        return rootPath + "Game" + gameId + "/";
    }
    
    
    
    public static string GetLevelDllPath(int gameId)
    {
        // Example: gameId 7 gives root + "Levels/Game7/dll/LanbetroProject.dll". CreateLevelPath
        // does not create the dll folder itself.
        return GetLevelPath(gameId) + "dll/" + LevelDll;
    }

    /// <summary>
    /// 获取资源文件目录
    /// </summary>
    public static string GetResourcePath(int gameId)
    {
        return GetLevelPath(gameId) + "resource_android/";
    }

    /// <summary>
    /// 获取目标文件地址
    /// </summary>
    public static string GetResourceFilePath(int gameId, string fileName)
    {
        return GetResourcePath(gameId) + fileName;
    }

    public static string GetSaveDirectory()
    {
        string folderPath;
        if (Application.isEditor)
        {
            folderPath = Application.dataPath + "/../Temps/";
        }
        else
        {
            folderPath = Application.persistentDataPath + "/";
        }
        return folderPath;
    }


    public static string AddFileProtocol(string path)
    {
        string protocol = string.Empty;

        // Paths under StreamingAssets are returned unchanged; any other path gets
        // GlobalConst.FileProtocolAndroid prepended.
        if (path.StartsWith(Application.streamingAssetsPath))
        {
            protocol = string.Empty;
        }
        else
        {
            protocol = GlobalConst.FileProtocolAndroid;
        }
       
        return protocol + path;
    }

    public static string GetDownloadSavePath(string fileUrl)
    {
        string remoteUrl = fileUrl;

        if (string.IsNullOrEmpty(remoteUrl))
        {
            return string.Empty;
        }
       
        string saveDirectoryPath = PathHelper.GetLevelRootPath();
        // Keeps the text after the last "/", or the whole string when there is none, since
        // LastIndexOf gives -1 and Substring then starts at 0. Example: "a/b/pack.zip" saves to
        // root + "Levels/pack.zip", in the shared level root rather than a per-game folder.
        string fileName = remoteUrl.Substring(remoteUrl.LastIndexOf("/") + 1);

        return saveDirectoryPath + fileName;   
    }
    
}
