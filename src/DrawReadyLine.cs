/*
 * Draws a stroke along the nodes of an assigned iTweenPath in two stages: DrawStart lays down the
 * first two nodes and DrawEnd appends every remaining node at once, with m_CurrentIndex shared as
 * the index of the next node to draw.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawReadyLine : MonoBehaviour
{

	public iTweenPath m_Path;
	List<Vector3> m_DrawPathPoint;
	int m_CurrentIndex = 0;

	Material m_LineMaterical;
	LineRenderer m_LineRenderer;
	void Awake ()
	{
		// With no path, Awake returns before the renderer, material and node list are set.
		if (m_Path == null) {
			print ("iTweenPath is Null!!!");
			return;
		}

		m_LineMaterical = Resources.Load ("Materials/DrawLine") as Material;
		m_LineRenderer = transform.GetComponent<LineRenderer> ();
		m_LineRenderer.material = m_LineMaterical;

		m_DrawPathPoint = m_Path.nodes;
		m_CurrentIndex = 0;
	}

	/// <summary>
	/// Adds nodes 0 and 1, so the path needs at least two nodes.
	/// </summary>
	public void DrawStart ()
	{	
			m_LineRenderer.positionCount = m_CurrentIndex + 1;
			m_LineRenderer.SetPosition (m_CurrentIndex, m_DrawPathPoint [m_CurrentIndex]);
			m_CurrentIndex++;

			m_LineRenderer.positionCount = m_CurrentIndex + 1;
			m_LineRenderer.SetPosition (m_CurrentIndex, m_DrawPathPoint [m_CurrentIndex]);
			m_CurrentIndex++;

	}

	public void DrawEnd ()
	{
			// Starts wherever DrawStart left m_CurrentIndex; i and m_CurrentIndex rise together,
			// and if DrawStart never ran the whole path is drawn from node 0.
			for (int i = m_CurrentIndex; i < m_DrawPathPoint.Count; i++) {
				m_LineRenderer.positionCount = m_CurrentIndex + 1;
				m_LineRenderer.SetPosition (m_CurrentIndex, m_DrawPathPoint [m_CurrentIndex]);
				m_CurrentIndex++;
			}
	}

}
