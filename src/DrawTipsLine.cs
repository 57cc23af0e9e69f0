/*
 * Plays a guide animation for a stroke: a start marker is placed at the first point of the
 * smoothed iTweenPath, and after half a second an end marker travels along the path while a line
 * grows behind it, a batch of points per frame. When the line is complete it calls
 * GameController.DrawReadyLine with true and the path's first point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawTipsLine : MonoBehaviour {
    iTweenPath m_TipsPath;
    public iTweenPath TipsPath
    {
        get { return m_TipsPath; }
        set { m_TipsPath = value; }
    }

    int m_DrawSpeed = 1;
    SpriteRenderer m_StartPrefab;
    SpriteRenderer m_EndPrefab;
    public Vector3 m_DotSize = Vector3.one;

    TipsIndex m_TipsIndex;

    DrawReadyLine m_DrawTouchLineEnd;

    List<Vector3> m_DrawPath;
    SpriteRenderer m_StartSprite;
    SpriteRenderer m_EndSprite;

    Material m_LineMaterial;
    LineRenderer m_LineRenderer;
    private void Awake()
    {
        m_LineMaterial = Resources.Load("Materials/TipsLine") as Material;
        m_LineRenderer = GetComponent<LineRenderer>();
        m_LineRenderer.material = m_LineMaterial;
        m_StartPrefab = Resources.Load<SpriteRenderer>("Prefabs/Write/WriteStart");
        m_EndPrefab = Resources.Load<SpriteRenderer>("Prefabs/Write/WriteEnd");
    }
    public void StartDrawLine(iTweenPath tipsPath)
    {
        TipsPath = tipsPath;

        // Under 5 control nodes gives 4 points per frame, 5–9 gives 6, 10–14 gives 8, 15–17 gives
        // 10 and 18 or more gives 12.
        if (TipsPath.nodeCount < 5)
        {
            m_DrawSpeed = 4;
        }
        else if (TipsPath.nodeCount < 10 && TipsPath.nodeCount >= 5)
        {
            m_DrawSpeed = 6;
        }
        else if (TipsPath.nodeCount >= 10 && TipsPath.nodeCount < 15)
        {
            m_DrawSpeed = 8;
        }
        else if (TipsPath.nodeCount >= 15 && TipsPath.nodeCount < 18)
        {
            m_DrawSpeed = 10;
        }
        else if (TipsPath.nodeCount >= 18)
        {
            m_DrawSpeed = 12;
        }
        m_DrawPath = iTween.GetDrawPath(TipsPath.nodes.ToArray());
        m_StartSprite = Instantiate(m_StartPrefab, m_DrawPath[0], Quaternion.identity);
        m_StartSprite.transform.localScale = m_DotSize;
        StartCoroutine(DrawLine());
    }
    IEnumerator DrawLine()
    {
        yield return new WaitForSeconds(0.5f);
        m_EndSprite = Instantiate(m_EndPrefab, m_DrawPath[0], Quaternion.identity);
        m_EndSprite.transform.localScale = m_DotSize;
        for (int i = 0; i < m_DrawPath.Count; i++)
        {
            // curPos is the batch's first point and nextPos its last, so the marker's heading
            // spans the whole batch; with speed 8 starting at i 0, it faces from point 0 toward
            // point 7.
            Vector3 curPos = m_DrawPath[i];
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
            Vector3 nextPos = m_DrawPath[i];
            m_EndSprite.transform.position = nextPos;
            float deg = Mathf.Atan2(nextPos.y - curPos.y, nextPos.x - curPos.x) * Mathf.Rad2Deg;
            // Atan2 gives the angle from the +X axis; subtracting 90 turns the marker so that its
            // local up axis, rather than its right axis, points along the travel direction.
            deg -= 90;
            m_EndSprite.transform.localRotation = Quaternion.AngleAxis(deg, Vector3.forward);
            yield return 0;
        }
        GameController._instance.DrawReadyLine(true, m_DrawPath[0]);
    }
}
