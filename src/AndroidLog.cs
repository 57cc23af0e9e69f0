/*
 * Forwards a log string to the current Android activity by calling its androidLog method through
 * UnityPlayer; Start and Update do nothing.
 */
using UnityEngine;

public class AndroidLog : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {

    }

    //调parent用android的Log接口
    public static void Log(string logString)
    {
        AndroidJavaClass unityJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("androidLog", logString);
    }
}
