using UnityEngine;

/// <summary>
/// 所有拾取的水果的控制器，主要是把指定的行显示 或 关闭指定的行
/// </summary>
public class PickupThingsController : MonoBehaviour
{
    public Vector3 m_Scale = Vector3.one;

    private ListOfPickupThing[] m_List;
    private int m_CurrentIndex;

    private void Awake()
    {
        m_List = transform.GetComponentsInChildren<ListOfPickupThing>();
    }

    /// <summary>
    /// 根据指定的行 开始 显示水果
    /// </summary>
    /// <param name="index"></param>
    public void ShowByIndex(int index)
    {
        m_CurrentIndex = index;
        // The configured scale must be set before the coroutine starts, because ShowThings copies
        // it into each item.
        m_List[index].Scale = m_Scale;
        StartCoroutine(m_List[index].ShowThings());
    }

    /// <summary>
    /// 关闭当前的行
    /// </summary>
    public void Hide()
    {
        // This hides only the most recently shown row. Calling it before any ShowByIndex hides row
        // 0.
        StartCoroutine(m_List[m_CurrentIndex].HideThings());
    }
}
