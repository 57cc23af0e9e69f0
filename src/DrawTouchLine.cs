/*
 * Lets the player trace a stroke with the mouse over the nodes of an iTweenPath, visiting them in
 * order. Init loads the material and nodes and enables input; until then Update does nothing.
 * While the button is held and GameController allows touch, Update feeds world positions to
 * GetTouchContainsPoint, which raises m_Count, the number of nodes drawn. Finishing every node
 * reports to GameController and stops input, while releasing early shrinks the line over several
 * frames and then re-enables tracing.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawTouchLine : MonoBehaviour {
    public Vector2 m_RectSize = new Vector2(1, 1);
    List<Vector3> m_Nodes;
    LineRenderer m_LineRenderer;
    bool m_IsTouchEnabled;
    int m_Count = 0;
    Rect m_Rect;

    Material m_LineMaterial;
    public iTweenPath m_iTweenPath;
    public void Init()
    {
        m_LineMaterial = Resources.Load("Materials/DrawLine") as Material;
        m_Nodes = m_iTweenPath.nodes;
        m_LineRenderer = GetComponent<LineRenderer>();
        m_LineRenderer.material = m_LineMaterial;
        m_IsTouchEnabled = true;
        m_Count = 0;
    }

    void Update()
    {
        if (m_IsTouchEnabled)
        {
            if (Input.GetMouseButton(0) && m_Count < m_Nodes.Count && GameController._instance.IsTouchEnabled)
            {
                Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                GetTouchContainsPoint(position);
            }
            else if (Input.GetMouseButton(0) && m_Count == m_Nodes.Count || Input.GetMouseButtonUp(0) && m_Count == m_Nodes.Count)
            {
                GameController._instance.DrawReadyLine(false,Vector3.zero);
                m_IsTouchEnabled = false;
            }
            else if (Input.GetMouseButtonUp(0) && m_Count < m_Nodes.Count)
            {
                m_IsTouchEnabled = false;
                StartCoroutine(ClearDrawLine());
            }
        }
    }

    void GetTouchContainsPoint(Vector3 touchPoint)
    {
        Rect hitRect = new Rect();
        // The rect starts at zero size, so setting center puts its corner at touch minus half the
        // size, and setting size then extends it from that corner, centring it on the touch: size
        // (1,1) at (2,3) covers (1.5,2.5) to (2.5,3.5).
        hitRect.center = (Vector2)touchPoint - m_RectSize / 2;
        hitRect.size = m_RectSize;
        m_Rect = hitRect;
        List<Vector3> rightPoints = new List<Vector3>();
        for (int i = 0; i < m_Nodes.Count; i++)
        {
            if (hitRect.Contains(m_Nodes[i]) && i >= m_Count)
            {
                if (rightPoints.Count == 0)
                {
                    rightPoints.Add(m_Nodes[i]);
                }
                else
                {
                    if (rightPoints[rightPoints.Count - 1] == m_Nodes[i - 1])
                    {
                        rightPoints.Add(m_Nodes[i]);
                    }

                }
            }
        }

        // Because DrawLine raises m_Count inside this loop, a run of in-order nodes beginning at
        // the next undrawn node is drawn in one call; if the run starts at a later node, nothing
        // is drawn.
        for (int i = 0; i < rightPoints.Count; i++)
        {
            if (rightPoints[i] == m_Nodes[m_Count])
            {
                DrawLine();
            }
        }
    }

    void DrawLine()
    {
        m_LineRenderer.positionCount = m_Count + 1;
        m_LineRenderer.SetPosition(m_Count, m_Nodes[m_Count]);
        m_Count++;
    }

    System.Collections.IEnumerator ClearDrawLine()
    {
        List<Vector3> drawPoints = new List<Vector3>();
        for (int i = 0; i < m_Count; i++)
        {
            drawPoints.Add(m_Nodes[i]);
        }
        for (int i = drawPoints.Count - 1; i > 0; i--)
        {
            m_LineRenderer.positionCount = i;
            yield return 0;
        }
        m_IsTouchEnabled = true;
        m_Count = 0;
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(m_Rect.center, m_Rect.size);
    }
}
