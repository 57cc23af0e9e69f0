using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// The writing hint of the current stroke: a finger that moves over the stroke's check points
    /// from its first to its last one, again and again, until the child begins to draw; the start
    /// marker (a collider named "touch_start", where PaintController requires a stroke to begin)
    /// and the end marker ("touch_end") stand on the stroke's ends. The strokes come from the
    /// scene's DBAccess, in order.
    /// </summary>
    public class FingerGesture : MonoBehaviour
    {
        /// <summary>
        /// The hint finger; a plain object is made when none is set.
        /// </summary>
        public GameObject finger;

        public GameObject touch_start;

        public GameObject touch_end;

        /// <summary>
        /// Played where the last stroke was released when the character is finished; made when
        /// none is set.
        /// </summary>
        public ParticleSystem starEffect;

        /// <summary>
        /// The finger's speed along the stroke, world units a second.
        /// </summary>
        public float speed = 3f;

        /// <summary>
        /// Seconds the finger rests on the stroke's end before it starts over.
        /// </summary>
        public float pause = 0.5f;

        private DBAccess DB;
        private int pathIndex;
        private bool isMoving;
        private int segment;
        private float waitTime;

        private void Start()
        {
            if (finger == null)
            {
                finger = new GameObject("finger");
                finger.transform.SetParent(transform, false);
            }
            if (touch_start == null)
            {
                touch_start = new GameObject("touch_start");
                touch_start.AddComponent<BoxCollider2D>();
                touch_start.transform.SetParent(transform, false);
            }
            if (touch_end == null)
            {
                touch_end = new GameObject("touch_end");
                touch_end.transform.SetParent(transform, false);
            }
            pathIndex = 0;
            InitPathMove();
        }

        /// <summary>
        /// Shows the hint of the current stroke from its start: markers on its ends, the finger
        /// moving from the first point. Without a current stroke (all written) everything is hidden.
        /// </summary>
        public void InitPathMove()
        {
            Vector3[] path = CurrentPath();
            if (path == null || path.Length == 0)
            {
                Hide();
                return;
            }
            touch_start.transform.position = path[0];
            touch_start.SetActive(true);
            touch_end.transform.position = path[path.Length - 1];
            touch_end.SetActive(true);

            finger.transform.position = path[0];
            finger.SetActive(true);
            segment = 0;
            waitTime = 0f;
            isMoving = true;
        }

        /// <summary>
        /// The child has put the finger down: the hint finger goes away.
        /// </summary>
        public void Drawing()
        {
            isMoving = false;
            finger.SetActive(false);
        }

        /// <summary>
        /// The current stroke is written: the hint moves on to the next stroke.
        /// </summary>
        public void NextPath()
        {
            pathIndex++;
            InitPathMove();
        }

        /// <summary>
        /// The character is finished: hides the hint and plays the stars at position.
        /// </summary>
        public void PlayStarEffect(Vector3 position)
        {
            Hide();
            if (starEffect == null)
            {
                starEffect = new GameObject("star_effect").AddComponent<ParticleSystem>();
            }
            starEffect.transform.position = position;
            starEffect.Play();
        }

        public Vector3 GetStartPosition()
        {
            return CurrentPath()[0];
        }

        public Vector3 GetEndPosition()
        {
            Vector3[] path = CurrentPath();
            return path[path.Length - 1];
        }

        private Vector3[] CurrentPath()
        {
            if (DB == null)
            {
                DB = FindObjectOfType<DBAccess>();
            }
            if (DB == null || pathIndex >= DB.Count)
            {
                return null;
            }
            return DB.dataCache[pathIndex];
        }

        private void Hide()
        {
            isMoving = false;
            finger.SetActive(false);
            touch_start.SetActive(false);
            touch_end.SetActive(false);
        }

        private void Update()
        {
            if (!isMoving)
            {
                return;
            }
            Vector3[] path = CurrentPath();
            if (path == null)
            {
                return;
            }
            if (segment + 1 < path.Length)
            {
                Vector3 current = finger.transform.position;
                Vector3 target = path[segment + 1];
                float distance = Vector3.Distance(current, target);
                float move = speed * Time.deltaTime;
                if (move >= distance)
                {
                    finger.transform.position = target;
                    segment++;
                }
                else
                {
                    finger.transform.position = Vector3.Lerp(current, target, move / distance);
                }
            }
            else
            {
                // At the end of the stroke: rest, then start over from the first point.
                waitTime += Time.deltaTime;
                if (waitTime >= pause)
                {
                    waitTime = 0f;
                    segment = 0;
                    finger.transform.position = path[0];
                }
            }
        }
    }
}
