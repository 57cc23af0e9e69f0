using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Study progress: the games (levels) the logged-in user has completed. Kept per user in memory and in
/// "Progress_&lt;userId&gt;.txt" under the config path; completions are sent to the server with
/// StudyDal.UpdateProgress and the server's list is read with StudyDal.GetStudyProgress.
/// </summary>
public class ProgressService
{
    private static ProgressService instance;

    private string configDir;
    // user id -> completed game ids
    private IDictionary<int, List<int>> dicProgress;
    // users whose progress has been read from the server since the service was created
    private List<int> requestedUsers;

    public static ProgressService getInstance()
    {
        if (instance == null)
        {
            instance = new ProgressService();
        }
        return instance;
    }

    public static void DestoryInstance()
    {
        instance = null;
    }

    public ProgressService()
    {
        configDir = PathHelper.GetConfigPath();
        dicProgress = new Dictionary<int, List<int>>();
        requestedUsers = new List<int>();
    }

    private string GetFilePath(int userId)
    {
        return configDir + "Progress_" + userId + ".txt";
    }

    /// <summary>
    /// Reads the user's progress from the server when logged in: always with isForce (after a
    /// login), otherwise only the first time for that user. The server's completions are added to
    /// the local ones and saved. callback (may be null) runs in every case, once the request is
    /// over or at once when nothing is requested.
    /// </summary>
    public void UpdateProgress(bool isForce, Action callback)
    {
        if (!Membership.Instance.IsLogin)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }
        int userId = Membership.Instance.UserId;
        if (!isForce && requestedUsers.Contains(userId))
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        StudyDal dal = new StudyDal();
        GameManager.Instance.StartCoroutine(dal.GetStudyProgress(delegate (bool isOk, string msg, IList<StudyProgressInfo> list, int id)
        {
            if (isOk)
            {
                // Stored for the user the request was made for, even if the login changed meanwhile.
                List<int> completed = GetProgress(userId);
                foreach (StudyProgressInfo info in list)
                {
                    if (!completed.Contains(info.GameId))
                    {
                        completed.Add(info.GameId);
                    }
                }
                if (!requestedUsers.Contains(userId))
                {
                    requestedUsers.Add(userId);
                }
                SaveConfig(userId);
            }
            else
            {
                Debug.Log("获取学习进度失败 " + msg);
            }
            if (callback != null)
            {
                callback();
            }
        }));
    }

    /// <summary>
    /// Whether the logged-in user has completed the game; false with nobody logged in.
    /// </summary>
    public bool CompleteGame(int gameId)
    {
        int userId = Membership.Instance.UserId;
        if (userId <= 0)
        {
            return false;
        }
        return GetProgress(userId).Contains(gameId);
    }

    /// <summary>
    /// Records the game as completed by the logged-in user and sends it to the server. Without a
    /// user there is nobody to record it for.
    /// </summary>
    public void UpdateProgressForGameId(int gameId)
    {
        int userId = Membership.Instance.UserId;
        if (userId <= 0)
        {
            return;
        }
        List<int> completed = GetProgress(userId);
        if (!completed.Contains(gameId))
        {
            completed.Add(gameId);
            SaveConfig(userId);
        }
        StudyDal dal = new StudyDal();
        GameManager.Instance.StartCoroutine(dal.UpdateProgress(gameId.ToString(), null));
    }

    /// <summary>
    /// The user's completed games, read from the saved file the first time.
    /// </summary>
    private List<int> GetProgress(int userId)
    {
        List<int> completed;
        if (dicProgress.TryGetValue(userId, out completed))
        {
            return completed;
        }
        completed = new List<int>();
        string filePath = GetFilePath(userId);
        if (File.Exists(filePath))
        {
            string jsonStr = FileUtil.LoadFile(filePath);
            if (!string.IsNullOrEmpty(jsonStr))
            {
                completed = JsonMapper.ToObject<List<int>>(jsonStr);
            }
        }
        dicProgress.Add(userId, completed);
        return completed;
    }

    //保存配置文件
    private void SaveConfig(int userId)
    {
        List<int> completed = GetProgress(userId);
        FileUtil.WriteToFile(JsonMapper.ToJson(completed), GetFilePath(userId), true);
    }
}
