using UnityEngine;

/// <summary>
/// 关卡地图上一个关卡图标的布局：龙骨动画路径与骨架名、底座图片、位置，以及动画相对底座的偏移。
/// </summary>
public class LevelItemUIInfo
{
    public string AnimPath;//龙骨资源目录(Resources路径)
    public string ArmatureName;//骨架名称
    public string BottomName;//底座图片(Resources路径)
    public Vector3 Position;//图标位置
    public float AnimX;//动画x偏移,0表示不偏移
    public float AnimY;//动画y偏移,0表示不偏移
}
