/*
 * Decides whether a download may start now by checking, in turn, network reachability and two
 * stored PlayerPrefs switches, and returns true only when none of them blocks it. When a check
 * blocks, it shows a message or starts a parental check, either through the caller's callbacks or
 * through GameManager. With noAlert set it shows nothing and simply returns false.
 */
using BaseModel;
using System;
using UnityEngine;

public class DownloadHelper
{
    /// <summary>
    /// 下载前检查
    /// </summary>
    /// <param name="actionParentalgate"></param>
    /// <param name="actionAlertMsg"></param>
    /// <param name="noAlert">true：是用于Quene无需给用户sweetalert，false:需要给用户sweetalert</param>
    /// <returns></returns>
    public static bool CheckPermissions(Action<bool> actionParentalgate, Action<string> actionAlertMsg = null, bool noAlert = false)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (!noAlert)
            {
                var msg = AppConst.NoNetworkAlertMsg;
                if (actionAlertMsg != null)
                    actionAlertMsg(msg);
                else
                    GameManager.Instance.ShowNetworkAlert(msg);
            }
            return false;
        }

        // A stored Allow4GDownload value of 1 refuses every download on carrier data. The default
        // of 0 lets the check fall through to the parental check below.
        if (UnityEngine.PlayerPrefs.GetInt(UserDefaultKey.Allow4GDownload, 0) == 1 && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            if (!noAlert)
            {
                var msg = "当前设置为4G网络环境下，不允许下载！";
                if (actionAlertMsg != null)
                    actionAlertMsg(msg);
                else
                    GameManager.Instance.ShowMsg(msg);
            }
            return false;
        }

        //如果开启了parentGate开关，且是4G环境，且今天没验证通过过，则进行parentGate验证
        if (UnityEngine.PlayerPrefs.GetInt(UserDefaultKey.DownloadCheckByParent, 1) == 1 && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            var day = DateTime.Now.DayOfYear;
            // AlreadyRemind4GDay is set only when the parental check passes, so after one pass the
            // rest of that day returns true on carrier data. Only the day of the year is compared.
            if (ApplicationUtil.AlreadyRemind4GDay != day) //如果今天没弹出过
            {
                if (!noAlert)
                {
                    GameManager.Instance.ShowParentalgate(() =>
                    {
                        ApplicationUtil.AlreadyRemind4GDay = day;//设置已经弹出过
                        actionParentalgate?.Invoke(true);
                    }, () =>
                    {
                        actionParentalgate?.Invoke(false);
                    }, "4G环境下载，需要家长验证");
                }
                // Returns false even while the gate is showing. The caller learns the outcome
                // later through actionParentalgate and has to call again to get true.
                return false;
            }
        }

        return true;
    }
}
