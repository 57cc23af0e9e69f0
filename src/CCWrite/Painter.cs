using System;
using System.Collections.Generic;
using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// Draws the finger's path into renderTexture, which is the main texture of this object's
    /// MeshRenderer (a quad: its local square -0.5..0.5 is the whole canvas). Nothing is rendered:
    /// the strokes are kept as lists of canvas points (pixels of renderTexture, origin
    /// bottom left); a point off the canvas draws nothing.
    /// </summary>
    [RequireComponent(typeof(MeshRenderer))]
    public class Painter : MonoBehaviour
    {
        /// <summary>
        /// The brush material; its main texture is the brush's shape.
        /// </summary>
        public Material penMat;

        public int renderTexWidth = 1024;
        public int renderTexHeight = 1024;

        /// <summary>
        /// The brush's size as a share of the brush texture's size.
        /// </summary>
        public float brushScale = 0.8f;

        public Color penColor = Color.black;

        public RenderTexture renderTexture;

        /// <summary>
        /// The strokes on the canvas, each the canvas points of one press.
        /// </summary>
        [NonSerialized]
        public List<List<Vector2>> strokes = new List<List<Vector2>>();

        private List<Vector2> currentStroke;
        private Texture brushTexture;
        private float currentBrushScale = 1f;

        private void Awake()
        {
            if (penMat == null)
            {
                penMat = new Material(Shader.Find("Unlit/Transparent"));
            }
            if (renderTexture == null)
            {
                renderTexture = new RenderTexture(renderTexWidth, renderTexHeight, 0, RenderTextureFormat.ARGB32);
            }
            GetComponent<MeshRenderer>().material.mainTexture = renderTexture;
        }

        /// <summary>
        /// Starts a stroke at the screen position with the given brush (texture, scale, material)
        /// on target. The game never erases: erase is not used.
        /// </summary>
        public void ClickDraw(Vector3 screenPos, Camera camera, Texture brush, float scale, Material mat, RenderTexture target, bool erase)
        {
            brushTexture = brush;
            currentBrushScale = scale;
            if (mat != null)
            {
                mat.mainTexture = brush;
                mat.color = penColor;
            }
            currentStroke = null;
            Vector2 point;
            if (ToCanvas(screenPos, camera, target, out point))
            {
                Paint(point);
            }
        }

        /// <summary>
        /// Continues the stroke to the screen position. With lerp the gap from the previous point is
        /// filled at brush spacing, so a fast finger still draws a line.
        /// </summary>
        public void Drawing(Vector3 screenPos, Camera camera, RenderTexture target, bool lerp, bool erase)
        {
            Vector2 point;
            if (!ToCanvas(screenPos, camera, target, out point))
            {
                return;
            }
            if (lerp && currentStroke != null && currentStroke.Count > 0)
            {
                Vector2 last = currentStroke[currentStroke.Count - 1];
                float dx = point.x - last.x;
                float dy = point.y - last.y;
                float distance = (float)Math.Sqrt(dx * dx + dy * dy);
                float spacing = Math.Max(BrushRadius(), 1f);
                int steps = (int)(distance / spacing);
                for (int i = 1; i < steps; i++)
                {
                    float t = (float)i / steps;
                    Paint(new Vector2(last.x + dx * t, last.y + dy * t));
                }
            }
            Paint(point);
        }

        /// <summary>
        /// Ends the stroke: the next point starts a new one.
        /// </summary>
        public void EndDraw()
        {
            currentStroke = null;
        }

        /// <summary>
        /// Wipes the canvas.
        /// </summary>
        public void ClearCanvas()
        {
            strokes.Clear();
            currentStroke = null;
        }

        private void Paint(Vector2 point)
        {
            if (currentStroke == null)
            {
                currentStroke = new List<Vector2>();
                strokes.Add(currentStroke);
            }
            currentStroke.Add(point);
        }

        /// <summary>
        /// The brush's radius in canvas pixels.
        /// </summary>
        private float BrushRadius()
        {
            int size = brushTexture != null ? brushTexture.width : 1;
            return size * currentBrushScale / 2f;
        }

        /// <summary>
        /// The canvas point (pixels of target) under the screen position, false when it is off the
        /// canvas.
        /// </summary>
        private bool ToCanvas(Vector3 screenPos, Camera camera, RenderTexture target, out Vector2 point)
        {
            RenderTexture canvas = target != null ? target : renderTexture;
            Vector3 local = transform.InverseTransformPoint(camera.ScreenToWorldPoint(screenPos));
            float u = local.x + 0.5f;
            float v = local.y + 0.5f;
            point = new Vector2(u * canvas.width, v * canvas.height);
            return u >= 0f && u <= 1f && v >= 0f && v <= 1f;
        }
    }
}
