/*
 * Uploads error, assert and exception log messages through AssistService when
 * AppConst.IsUpLoadException is true at Awake, sending each distinct message once for the
 * component's lifetime and optionally quitting after any such message. OnDestroy clears the log
 * callback again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExceptionBehaviour : MonoBehaviour
{
    public bool IsQuitWhenException = false;
    private string LogPath;
    IList<string> exceptionList;
    void Awake()
    {
        exceptionList = new List<string>();
        if (AppConst.IsUpLoadException) {
            Application.RegisterLogCallback(Handler);
        }
    }

    void OnDestroy()
    {
        Application.RegisterLogCallback(null);
    }

    void Handler(string logString, string stackTrace, LogType type)
    {
        if (LogType.Assert == type || LogType.Error == type || LogType.Exception == type)
        {
            bool isRepeat = false;
            foreach (var item in exceptionList)
            {
                if (item == logString)
                { 
                    isRepeat = true;
                    break;
                }
            }

            // Duplicates are matched on the raw text before the game suffix is added, so "Boom"
            // with GameId 5 is uploaded once as "Boom(GameId:5)" however often it repeats.
            if (!isRepeat) {
                exceptionList.Add(logString);

                if (LevelSceneHelper.GameId > 0)
                {
                    logString = logString + "(GameId:" + LevelSceneHelper.GameId + ")";
                }
                StartCoroutine(AssistService.getInstance().AddException(logString, stackTrace, (isOk) => { }));
            }

            if (IsQuitWhenException)
            {
                Application.Quit();
            }
        }
    }

}
