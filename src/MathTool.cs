/*
 * Tests whether a point lies inside a polygon by casting a ray toward +x and counting how many
 * edges it crosses.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 数学工具类
/// </summary>
public class MathTool
{

    /// <summary>
    /// 判断点是否在多边形内
    /// </summary>
    /// <param name="p">点坐标</param>
    /// <param name="vertexs">多边形顶点列表</param>
    /// <returns></returns>
    public static bool IsPointInPolygon(Vector2 p, List<Vector2> vertexs)
    {
        int count = 0;  //交点个数
        // An empty list gives a count of 0 and returns false.
        int c = vertexs.Count;

        for (int i = 0; i < c; i++)
        {
            Vector2 p1 = vertexs[i];
            Vector2 p2 = vertexs[(i + 1) % c];

            // The half-open test counts a crossing at a shared vertex only once and skips
            // horizontal edges, so the division never divides by zero. For the square
            // (0,0),(2,0),(2,2),(0,2) and p=(1,1), only the right edge is crossed, at x=2, so the
            // count is 1 and the point is inside.
            if ((p1.y <= p.y && p2.y > p.y) || (p1.y > p.y && p2.y <= p.y))
            {
                //获取交点x坐标
                if (p.x < p1.x + (p.y - p1.y) / (p2.y - p1.y) * (p2.x - p1.x))
                {
                    count++;
                }
            }
        }
        //交点为偶数，点在多边形之外  ---- 交点为奇数，点在多边形之内
        if (count % 2 == 0)
        {
            return false;
        }
        return true;

    }
}
