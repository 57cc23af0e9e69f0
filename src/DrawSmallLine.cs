/*
 * Animates a line along a smoothed version of an iTweenPath, adding a batch of points each frame
 * and calling SmallLineController's DrawOverEvent once the last point is in. StartDrawLine picks
 * the batch size from the path's node count, builds the dense point list with iTween.GetDrawPath
 * and starts the DrawLine coroutine; ClearLine empties the renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawSmallLine : MonoBehaviour {
    iTweenPath m_SPath;
    public iTweenPath SPath
    {
        get { return m_SPath; }
        set { m_SPath = value; }
    }
    List<Vector3> m_DrawPath;
    int m_DrawSpeed = 1;

    Material m_LineMaterial;
    LineRenderer m_LineRenderer;

    private bool isDoAction;
    public bool IsDoAction
    {
        get { return isDoAction; }
        set { isDoAction = value; }
    }

    private void Awake()
    {
        m_DrawSpeed = 1;
        m_LineMaterial = Resources.Load("Materials/SLine") as Material;
        m_LineRenderer = GetComponent<LineRenderer>();
        m_LineRenderer.material = m_LineMaterial;
    }
    public void StartDrawLine(iTweenPath path)
    {
        SPath = path;
        // Batch size grows with node count: under 5 gives 3 points per frame, 5–9 gives 4, 10–14
        // gives 6, 15–17 gives 8, and 18 or more gives 10.
        if(SPath.nodeCount < 5)
        {
            m_DrawSpeed = 3;
        }
        else if(SPath.nodeCount < 10 && SPath.nodeCount >= 5 )
        {
            m_DrawSpeed = 4;
        }
        else if (SPath.nodeCount >= 10 && SPath.nodeCount < 15)
        {
            m_DrawSpeed = 6;
        }
        else if (SPath.nodeCount >= 15 && SPath.nodeCount < 18)
        {
            m_DrawSpeed = 8;
        }
        else if (SPath.nodeCount >= 18)
        {
            m_DrawSpeed = 10;
        }
        //生成路径
        m_DrawPath = iTween.GetDrawPath(SPath.nodes.ToArray());
        StartCoroutine(DrawLine());
    }

    public void ClearLine()
    {
        m_LineRenderer.positionCount = 0;
    }

    IEnumerator DrawLine()
    {
        for (int i = 0; i < m_DrawPath.Count; i++)
        {
            // The inner loop advances i itself, so each frame adds m_DrawSpeed points; with speed
            // 3, points 0–2 are set, the break leaves i at 2, and the outer i++ resumes at 3. It
            // stops early at the last point.
            for (int a = 0; a < m_DrawSpeed; a++)
            {
                m_LineRenderer.positionCount += 1;
                m_LineRenderer.SetPosition(i, m_DrawPath[i]);
                if (a + 1 >= m_DrawSpeed)
                {
                    break;
                }
                else
                {
                    if (i + 1 >= m_DrawPath.Count)
                    {
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            yield return 0;
        }
        SmallLineController._instance.DrawOverEvent();
    }
}
