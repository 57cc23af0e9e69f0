/*
 * Reveals the SpriteRenderer children one at a time as writing hints. Each ShowIndex call picks
 * the next child in hierarchy order, and Update eases its scale toward one. Calls beyond the last
 * child are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 书写提示控制
/// </summary>
public class TipsIndex : MonoBehaviour
{
    private List<Transform> m_TipsIndexs;
    private int m_MaxIndex;
    private int m_CurrentIndex;
    private bool m_IsShowIndex;
    private Transform m_CurrentTips;

    private void Awake()
    {
        m_TipsIndexs = new List<Transform>();
        SpriteRenderer[] sprites = transform.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < sprites.Length; i++)
        {
            m_TipsIndexs.Add(sprites[i].transform);
        }
        m_MaxIndex = m_TipsIndexs.Count;
        m_CurrentIndex = 0;
        m_IsShowIndex = false;
    }

    private void Update()
    {
        if (m_IsShowIndex)
        {
            // Lerping from the current scale by 5 times deltaTime gives an ease-out; the scale
            // snaps to one once it is within 0.05.
            m_CurrentTips.localScale = Vector3.Lerp(m_CurrentTips.localScale, Vector3.one, Time.deltaTime*5f);
            if (Vector3.Distance(m_CurrentTips.localScale, Vector3.one) < 0.05f)
            {
                m_CurrentTips.localScale = Vector3.one;
                m_IsShowIndex = false;
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void ShowIndex()
    {
        if(m_CurrentIndex >= m_MaxIndex) return;
        m_CurrentTips = m_TipsIndexs[m_CurrentIndex];
        m_CurrentIndex += 1;
        m_IsShowIndex = true;
    }

}
