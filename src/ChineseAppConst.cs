/// <summary>
/// 语文(识字)关卡的命名约定：视频文件名与场景包名的前缀，后面接序号。
/// </summary>
public class ChineseAppConst
{
    /// <summary>
    /// 讲字视频："lesson_" + 第几个字 + ".mp4"，如 lesson_2.mp4
    /// </summary>
    public const string LessonVideoName = "lesson_";

    /// <summary>
    /// 写字场景："writescene_" + wordId，位于 Write/resource_android/
    /// </summary>
    public const string WriteSceneName = "writescene_";

    /// <summary>
    /// 练习场景："practisescene_" + Practise/config.txt 中的编号，位于 Practise/resource_android/
    /// </summary>
    public const string PractiseSceneName = "practisescene_";

    /// <summary>
    /// 游戏场景："scene_" + 序号，位于 Game/resource_android/
    /// </summary>
    public const string GameSceneName = "scene_";

    /// <summary>
    /// 关卡资源所在模块，与 RecommendResService 的 ModuleName 相同
    /// </summary>
    public const string LevelModuleName = "AppRecommend";
}
