/*
 * A lazily created singleton that forwards each request to its one AssistDal. Every method yields
 * the DAL's enumerator, so when run as a Unity coroutine the caller waits for the nested request
 * to finish, and any callback is passed through unchanged.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class AssistService
{
    private static AssistService instance;
    private AssistDal dal;

    public static AssistService getInstance()
    {
        if (instance == null)
        {
            instance = new AssistService();
        }

        return instance;
    }

    /// <summary>
    /// Clearing the reference makes the next getInstance build a new service with a new AssistDal.
    /// </summary>
    public static void DestoryInstance()
    {
        if (instance != null)
        {
            Debug.Log("AssistService DestoryInstance");
            instance = null;
        }
    }

    public AssistService()
    {
        dal = new AssistDal();
    }

    /// <summary>
    /// 获取游戏配置
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetSetting()
    {
        yield return dal.GetSetting();
    }

    /// <summary>
    /// 获取是否中文客户端
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetIsChinaClient()
    {
        yield return dal.GetIsChinaClient();
    }

    /// <summary>
    /// 活跃用户统计
    /// </summary>
    /// <returns></returns>
    public IEnumerator StatActiveUser()
    {
        yield return dal.StatActiveUser();
    }
    /// <summary>
    /// 更多推荐列表 访问
    /// </summary>
    /// <returns></returns>
    public IEnumerator AccessList(int categoryId)
    {
        yield return dal.AccessList(categoryId);
    }

    /// <summary>
    /// 获取新版本信息
    /// </summary>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator GetVersion(Action<bool, string, VersionInfo> callback)
    {
        yield return dal.GetVersion(callback);
    }

    /// <summary>
    /// 上传异常信息
    /// </summary>
    /// <param name="title"></param>
    /// <param name="content"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator AddException(string title, string content, Action<bool> callback)
    {
        yield return dal.AddException(title, content, callback);
    }

    /// <summary>
    /// The app list calls this to record a click on an app by its id; nothing is returned to the
    /// caller.
    /// </summary>
    public IEnumerator AppListClickStats(int appId)
    {
        yield return dal.AppListClickStats(appId);
    }
}
