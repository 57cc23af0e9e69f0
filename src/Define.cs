using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region 定义数据模型

/// <summary>
/// Values are explicit and fixed, so any stored or transmitted numbers keep their meaning if
/// entries are reordered.
/// </summary>
public enum AppRecommendType
{
    /// <summary>
    /// 拼读
    /// </summary>
    Spell = 0,
    /// <summary>
    /// 英语
    /// </summary>
    English = 1,
    /// <summary>
    /// 数学
    /// </summary>
    Math = 2,
    /// <summary>
    /// 语文
    /// </summary>
    Chinese = 3,
    /// <summary>
    /// 乐园
    /// </summary>
    Paradise = 4,
}

/// <summary>
/// 当前游戏进场类型
/// </summary>
public enum LevelResType
{
    /// <summary>
    /// -1 marks that no entry type is set, kept apart from Game at 0.
    /// </summary>
    None = -1,
    /// <summary>
    /// 游戏
    /// </summary>
    Game = 0,
    /// <summary>
    /// 视频
    /// </summary>
    Video = 1,
}

/// <summary>
/// 内部加载类型（暂未使用）
/// </summary>
public enum LoadingType
{
    /// <summary>
    /// Explicit values keep stored codes stable. Adding an entry needs a new number.
    /// </summary>
    Loading1 = 0,
    Loading2 = 1,
    Transition1 = 2,
    TransitionLesson = 3,
    TransitionWrite = 4,
    TransitionPractise = 5,
    TransitionGame = 6,
    TransitionBack = 7,
    TransitionMath = 8,
    TransitionEnglish = 9,
    TransitionSpell = 10,
}

/// <summary>
/// 游戏切入横幅类型
/// </summary>
public enum LevelBannerStatus
{
    /// <summary>
    /// 游戏打开
    /// </summary>
    Open = 0,
    /// <summary>
    /// 游戏中
    /// </summary>
    Lesson = 1,
    /// <summary>
    /// 描摹中
    /// </summary>
    Write = 2,
    /// <summary>
    /// 临摹中
    /// </summary>
    Practise = 3,
    /// <summary>
    /// 本关描摹完成
    /// </summary>
    CompleteLesson = 4,
    /// <summary>
    /// 选择了案例
    /// </summary>
    Game = 5,
}
/// <summary>
/// 支付类型
/// </summary>
public enum PaymentType
{
    /// <summary>
    /// 支付宝
    /// </summary>
    AliPay = 0,
    /// <summary>
    /// 微信
    /// </summary>
    WechatPay = 1,
    /// <summary>
    /// 苹果
    /// </summary>
    ApplePay = 2,
    /// <summary>
    /// 苹果恢复
    /// </summary>
    AppleRestorePay = 3,
    /// <summary>
    /// 华为
    /// </summary>
    HuaWeiPay = 4,
}

/// <summary>
/// 方向
/// </summary>
public enum Direction
{
    /// <summary>
    /// 上
    /// </summary>
    Up = 0,
    /// <summary>
    /// 下
    /// </summary>
    Down = 1,
    /// <summary>
    /// 左
    /// </summary>
    Left = 2,
    /// <summary>
    /// 右
    /// </summary>
    Right = 3,
}

/// <summary>
/// 下载状态
/// </summary>
public enum DownloadStatus
{
    /// <summary>
    /// 等待下载
    /// </summary>
    WaitDownload = 0,
    /// <summary>
    /// 下载中
    /// </summary>
    Downloading = 1,
    /// <summary>
    /// 等待校验
    /// </summary>
    WaitVerify = 2,
    /// <summary>
    /// 下载完成
    /// </summary>
    DownloadComplete = 3,
}
#endregion

#region UniWeb
/// <summary>
/// UniWebView toolbar position
/// </summary>
public enum UniWebViewToolbarPosition
{
    /// <summary>
    /// At the top of the view.
    /// </summary>
    Top,
    /// <summary>
    /// At the bottom of the view.
    /// </summary>
    Bottom,
}

/// <summary>
/// WebView controls scroll inset in iPhone X (or all devices with notch screen) in landscape orientation.
/// </summary>
public enum UniWebViewContentInsetAdjustmentBehavior
{
    /// <summary>
    /// The web view will automatically adjust the safe area for notch screen.
    /// </summary>
    Automatic,
    /// <summary>
    /// The web view will automatically adjust the safe area for notch screen and enable scrollable axes to use the extentedn screen size.
    /// </summary>
    ScrollableAxes,
    /// <summary>
    /// The web view will not automatically adjust the safe area for notch screen.
    /// </summary>
    Never,
    /// <summary>
    /// The web view will always adjust the safe area. On iPhone X, for example, it sets the inset to always leave at lease 44 pixel for each side, even if actual notch safe area is small than this. It is not recommended to choose this option normally.
    /// </summary>
    Always,
}
#endregion


#region Queue
/// <summary>
/// 队列类型
/// </summary>
public enum QueueItemType
{
    /// <summary>
    /// 下载
    /// </summary>
    Download = 0,
    /// <summary>
    /// 解压
    /// </summary>
    UnZip = 1,
    /// <summary>
    /// 加载资源
    /// </summary>
    LoadRes = 2,
    /// <summary>
    /// Kept in step with BatchItemType. The same numbers name the same work in both enums.
    /// </summary>
    FileExist = 3
}
#endregion
