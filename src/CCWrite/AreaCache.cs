using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// The guide areas of the character's strokes, one collider per stroke in stroke order. They
    /// start disabled: PaintController enables only the current stroke's area while a stroke is
    /// drawn, so its raycasts tell whether the finger stays on that stroke.
    /// </summary>
    public class AreaCache : MonoBehaviour
    {
        public Collider2D[] areas = new Collider2D[0];

        public Collider2D this[int index]
        {
            get { return areas[index]; }
        }

        private void Start()
        {
            for (int i = 0; i < areas.Length; i++)
            {
                if (areas[i] != null)
                {
                    areas[i].enabled = false;
                }
            }
        }
    }
}
