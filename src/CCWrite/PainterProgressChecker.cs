using System;
using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// Measures how much of the current stroke the child has traced. checkData holds the stroke's
    /// check points (world positions, z ignored); a point counts as covered once the traced line
    /// passes within radius of it. Progress is the covered share, 0 to 1.
    /// </summary>
    public class PainterProgressChecker : MonoBehaviour
    {
        /// <summary>
        /// The check points of the stroke to trace, set from DBAccess.dataCache; call Reset after
        /// setting it.
        /// </summary>
        public Vector3[] checkData;

        /// <summary>
        /// How near (world units) the traced line must pass for a check point to count.
        /// </summary>
        public float radius = 0.4f;

        private bool[] covered = new bool[0];
        private int coveredCount;

        private bool isDrawing;
        private Vector3 lastPoint;

        /// <summary>
        /// The share of checkData covered since the last Reset; 0 without check points.
        /// </summary>
        public float Progress
        {
            get
            {
                if (checkData == null || checkData.Length == 0)
                {
                    return 0f;
                }
                return (float)coveredCount / checkData.Length;
            }
        }

        /// <summary>
        /// Forgets every covered point and the line being traced, for a new stroke or a retry.
        /// </summary>
        public void Reset()
        {
            covered = new bool[checkData == null ? 0 : checkData.Length];
            coveredCount = 0;
            isDrawing = false;
        }

        /// <summary>
        /// Adds the finger's screen position to the traced line: the check points near the segment
        /// from the previous position (or near the point itself, at the start of a line) are covered.
        /// </summary>
        public void Drawing(Vector3 screenPos, Camera camera)
        {
            Vector3 point = camera.ScreenToWorldPoint(screenPos);
            point.z = 0;

            if (checkData != null)
            {
                if (covered.Length != checkData.Length)
                {
                    Reset();
                }
                Vector3 from = isDrawing ? lastPoint : point;
                for (int i = 0; i < checkData.Length; i++)
                {
                    if (!covered[i] && DistanceToSegment(checkData[i], from, point) <= radius)
                    {
                        covered[i] = true;
                        coveredCount++;
                    }
                }
            }

            lastPoint = point;
            isDrawing = true;
        }

        /// <summary>
        /// The finger was lifted: the next Drawing starts a new line. Covered points are kept.
        /// </summary>
        public void EndDraw()
        {
            isDrawing = false;
        }

        private static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            float abx = b.x - a.x;
            float aby = b.y - a.y;
            float apx = p.x - a.x;
            float apy = p.y - a.y;
            float lengthSqr = abx * abx + aby * aby;
            float t = 0f;
            if (lengthSqr > 0f)
            {
                t = (apx * abx + apy * aby) / lengthSqr;
                t = Math.Max(0f, Math.Min(1f, t));
            }
            float dx = apx - abx * t;
            float dy = apy - aby * t;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
