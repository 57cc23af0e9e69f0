/*
 * Wraps iTween's animation calls so each tween is described by one argument Hashtable built the
 * same way. GetHashtable supplies the shared keys: linear easing and no looping unless asked,
 * either a speed or a duration, and a completion message named iTweenOncomplete sent to the given
 * target object with a caller-chosen string. Each public method adds the one key its iTween call
 * needs, such as position, scale, rotation, amount or alpha, and starts the tween on go. ValueTo
 * builds its own table because it also reports each intermediate value through an update message.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Stateless; every method starts a tween right away and returns without waiting for it to finish.
/// </summary>
public class iTweenUtil
{
    /// <summary>
    /// 位置移动
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="position">位置</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void MoveTo(GameObject go, GameObject target, Vector3 position, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // The target passed here receives the completion message, not go; MoveTargetTouch passes
        // its own object so one handler sees every tween it starts.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        // Added after GetHashtable because the shared table holds no destination; with no islocal
        // key iTween treats it as a world position.
        itweenpara.Add("position", position);
        iTween.MoveTo(go, itweenpara);
    }

    /// <summary>
    /// 位置移动
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="position">位置</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void MoveFrom(GameObject go, GameObject target, Vector3 position, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // Here position is the start point: go jumps there and tweens back to where it stood when
        // the call was made.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("position", position);
        iTween.MoveFrom(go, itweenpara);
    }

    /// <summary>
    /// 缩放变换
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="scale">缩放</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void ScaleTo(GameObject go, GameObject target, Vector3 scale, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // scale is the final localScale, so (2,2,1) doubles a unit-scaled sprite in x and y over
        // the given time.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("scale", scale);
        iTween.ScaleTo(go, itweenpara);
    }

    /// <summary>
    /// 缩放变换
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="scale">缩放</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void ScaleFrom(GameObject go, GameObject target, Vector3 scale, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // go starts at scale and tweens back to its current scale.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("scale", scale);
        iTween.ScaleFrom(go, itweenpara);
    }

    /// <summary>
    /// amount is added to the current scale: (1,1,0) on a (1,1,1) object ends at (2,2,1).
    /// </summary>
    public static void ScaleAdd(GameObject go, GameObject target, Vector3 amount, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("amount", amount);
        iTween.ScaleAdd(go, itweenpara);
    }

    /// <summary>
    /// amount multiplies the current scale per axis: (2,2,1) turns (1,1,1) into (2,2,1) and
    /// (0.5,0.5,1) into (1,1,1).
    /// </summary>
    public static void ScaleBy(GameObject go, GameObject target, Vector3 amount, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("amount", amount);
        iTween.ScaleBy(go, itweenpara);
    }

    /// <summary>
    /// 旋转变换
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="rotation">旋转</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void RotateTo(GameObject go, GameObject target, Vector3 rotation, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // rotation holds the end Euler angles in degrees.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("rotation", rotation);
        iTween.RotateTo(go, itweenpara);
    }

    /// <summary>
    /// 旋转变换
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="rotation">旋转</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void RotateFrom(GameObject go, GameObject target, Vector3 rotation, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // go starts at rotation and turns back to its current orientation.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("rotation", rotation);
        iTween.RotateFrom(go, itweenpara);
    }

    /// <summary>
    /// amount is added to the current Euler angles in degrees, so (0,0,90) gives a quarter turn
    /// about z.
    /// </summary>
    public static void RotateAdd(GameObject go, GameObject target, Vector3 amount, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("amount", amount);
        iTween.RotateAdd(go, itweenpara);
    }

    /// <summary>
    /// amount counts whole turns, which iTween multiplies by 360: (0,0,0.5) turns half way round.
    /// </summary>
    public static void RotateBy(GameObject go, GameObject target, Vector3 amount, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("amount", amount);
        iTween.RotateBy(go, itweenpara);
    }

    /// <summary>
    /// 透明度变化
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="alpha">透明度</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void FadeTo(GameObject go, GameObject target, float alpha, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // alpha is the final opacity, from 0 for clear to 1 for opaque.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("alpha", alpha);
        iTween.FadeTo(go, itweenpara);
    }

    /// <summary>
    /// 透明度变化
    /// </summary>
    /// <param name="go">itween对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="alpha">透明度</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    public static void FadeFrom(GameObject go, GameObject target, float alpha, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // go starts at alpha and fades back to its current opacity.
        Hashtable itweenpara = GetHashtable(target, time, speed, completeparams, easeType, loopType);
        itweenpara.Add("alpha", alpha);
        iTween.FadeFrom(go, itweenpara);
    }

    /// <summary>
    /// 获取iTween基本参数
    /// </summary>
    /// <param name="target">回调对象</param>
    /// <param name="time">时间</param>
    /// <param name="speed">速度</param>
    /// <param name="completeparams">参数</param>
    /// <param name="easeType">缓动类型</param>
    /// <param name="loopType">循环类型</param>
    /// <returns></returns>
    private static Hashtable GetHashtable(GameObject target, float time = 1, float speed = 0f, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        // A fresh table each call keeps one wrapper's keys out of another's, since Hashtable.Add
        // throws on a repeated key.
        Hashtable result = new Hashtable();
        // Linear easing by default gives a constant rate, so half the time covers half the
        // distance.
        result.Add("easeType", easeType);
        //移动速度与时间二选一即可，速度优先
        if (speed > 0f)
        {
            // Example: speed 2 with time 1 sends only speed; speed 0 sends time. MoveTargetTouch
            // always passes speed 0, so its speed fields act as durations in seconds.
            result.Add("speed", speed);
        }
        else
        {
            result.Add("time", time);
        }
        result.Add("loopType", loopType);
        // Every tween names the same handler, so target must define iTweenOncomplete taking one
        // string; the string in oncompleteparams tells its tweens apart.
        result.Add("oncomplete", "iTweenOncomplete");
        // An empty string is sent when the caller gives no tag.
        result.Add("oncompleteparams", completeparams);
        result.Add("oncompletetarget", target);
        return result;
    }

    /// <summary>
    /// 数值变化，以移动游戏对象数值变换
    /// </summary>
    /// <param name="go">变化的对象</param>
    /// <param name="target">回调对象</param>
    /// <param name="from">开始数值</param>
    /// <param name="to">结束数值</param>
    /// <param name="time">时间</param>
    /// <param name="completeparams">参数</param>
    public static void ValueTo(GameObject go, GameObject target, float from, float to, float time = 1, string completeparams = "", iTween.EaseType easeType = iTween.EaseType.linear, iTween.LoopType loopType = iTween.LoopType.none)
    {
        //构造参数
        Hashtable itweenpara = new Hashtable();
        itweenpara.Add("easeType", easeType);
        // No speed option here; the value always changes over time seconds.
        itweenpara.Add("time", time);
        // Example: from 0 to 10 over time 2 with linear easing reaches 5 after one second.
        itweenpara.Add("from", from);
        itweenpara.Add("to", to);
        itweenpara.Add("loopType", loopType);
        // target must define iTweenOnUpdate, and go is placed under onupdateparams.
        itweenpara.Add("onupdate", "iTweenOnUpdate");//数值变化的回调
        itweenpara.Add("onupdatetarget", target);//回调对象
        itweenpara.Add("onupdateparams", go);//数值改变的对象
        itweenpara.Add("oncomplete", "iTweenOncomplete");
        itweenpara.Add("oncompleteparams", completeparams);
        itweenpara.Add("oncompletetarget", target);
        // The tween runs on go while both messages go to target, which may be a different object.
        iTween.ValueTo(go, itweenpara);
    }
}
