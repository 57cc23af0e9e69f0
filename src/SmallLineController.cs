/*
 * Plays a sequence of small line drawings in a loop, starting each DrawSmallLine on the iTweenPath
 * at the same index. Each DrawOverEvent call moves to the next index. Update starts a drawing
 * whenever the index changes, after an optional m_TimesDeltaTime delay. After the last path it
 * waits 10 seconds, clears every line and begins again from the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmallLineController : MonoBehaviour
{
    public static SmallLineController _instance;

    public List<iTweenPath> m_Paths;
    public List<DrawSmallLine> m_SmallLines;
    public float m_TimesDeltaTime;

    private int m_MaxTimes;
    private int m_CurrentTimes;
    private int m_LastTimes;
    private float m_DeltaTime; //停顿的时间
    private bool m_IsClear;

    private void Awake()
    {
        _instance = this;
        m_DeltaTime = 0.0f;
        m_MaxTimes = m_Paths.Count;
        m_CurrentTimes = 0;
        m_LastTimes = -1;
        m_IsClear = true;
    }

    private void Update()
    {
        if (m_DeltaTime > 0)
        {
            m_DeltaTime -= Time.deltaTime;
            return;
        }
        // m_LastTimes is reset to -1 when the index wraps, so index 0 counts as changed and the
        // loop restarts.
        if (m_LastTimes != m_CurrentTimes)
        {
            m_LastTimes = m_CurrentTimes;
            StartCoroutine(StartAnimation());
        }

        if (!m_IsClear)
        {
            for (int i = 0; i < m_SmallLines.Count; i++)
            {
                m_SmallLines[i].ClearLine();
            }
            m_IsClear = true;
        }
    }

    IEnumerator StartAnimation()
    {
        if (m_TimesDeltaTime == 0)
        {
            yield return 0;
        }
        else
        {
            yield return new WaitForSeconds(m_TimesDeltaTime);
        }
        m_SmallLines[m_CurrentTimes].StartDrawLine(m_Paths[m_CurrentTimes]);
    }

    /// <summary>
    /// 单次动画执行完毕事件 
    /// </summary>
    public void DrawOverEvent()
    {
        if (m_CurrentTimes + 1 < m_MaxTimes)
        {
            m_CurrentTimes += 1;
        }
        else
        {
            m_CurrentTimes = 0;
            m_LastTimes = -1;
            m_DeltaTime = 10;
            m_IsClear = false;
        }
    }
}
