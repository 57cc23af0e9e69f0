/*
 * Once a hot-patched math scene finishes loading, adds the level tool if needed, sets its step
 * from the scene name, shows it, then broadcasts LoadSceneComplete.
 */
using UnityEngine;

/// <summary>
/// 负责处理游戏场景的基本代码流程
/// </summary>
public class MathHotPatchCtrl : LoadHotPatchCtrl
{
	#region 继承方法

	/// <summary>
	/// 加载主要的资源（这个方法允许添加或删除资源，最基本资源不允许剔除）
	/// </summary>
	protected override void LoadSceneComplete ()
	{
		MathSceneHelper.AddLevelTool();
		MathSceneHelper.SetLevelToolStatus(SceneName);
		MathSceneHelper.ShowLevelTool();
		//加载完成，隐藏场景动画
		Messenger.Broadcast (MsgConst.LoadSceneComplete);
	}
	#endregion
}
