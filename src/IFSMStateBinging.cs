/// <summary>
/// Enter runs once on entry, Update runs each tick while the state is active, and Exit runs once on
/// leaving.
/// </summary>
public interface IFSMStateBinging
{
    /// <summary>
    /// 状态机进入
    /// </summary>
    void Enter();

    /// <summary>
    /// 状态机退出
    /// </summary>
    void Exit();

    /// <summary>
    /// 状态机执行
    /// </summary>
    void Update();
}
