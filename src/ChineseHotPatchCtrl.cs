/// <summary>
/// 语文关卡场景的加载流程
/// </summary>
public class ChineseHotPatchCtrl : LoadHotPatchCtrl
{
    /// <summary>
    /// The banner is created once and shown on every scene of the lesson, then the transition hides.
    /// </summary>
    protected override void LoadSceneComplete()
    {
        ChineseSceneHelper.AddLevelBanner();
        ChineseSceneHelper.ShowLevelBanner();
        Messenger.Broadcast(MsgConst.LoadSceneComplete);
    }
}
