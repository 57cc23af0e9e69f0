/*
 * Runs the stroke-tracing loop for one character. Each frame, Touched starts a stroke only when
 * the press lands on a collider whose name ends in "start", paints and feeds the progress checker
 * while the button is held, and on release accepts or rolls back the stroke. A stroke is accepted
 * when the checker reached 0.4 progress and the pointer stayed over some collider throughout.
 * Acceptance calls UpdateStatus, which plays the step's animation through OtherSetting, moves the
 * guide to the next path and loads the next stroke from DBAccess. original_texture keeps the
 * canvas as of the last accepted stroke, and a failed stroke restores the canvas from it. step
 * indexes dataCache, areaCache and audioCache together.
 */
using UnityEngine;

namespace CCWrite
{
    public class PaintController : MonoBehaviour
    {
        public Painter painter;

        public DBAccess dBAccess;
        public PainterProgressChecker proChecker;
        /// <summary>
        /// When false, InitGameStatus allows touch at once; in guide mode something else must set
        /// canTouch.
        /// </summary>
        public bool isGuide { get; set; }
        /// <summary>
        /// Gates both the press and the held-drawing branches of Touched. It is cleared while an
        /// accepted stroke is processed and set again at the end of UpdateStatus.
        /// </summary>
        public bool canTouch;

        public Sprite cookie;

        public FingerGesture gesture;

        public OtherSetting setting;

        public AreaCache areaCache;

        public AudioCache audioCache;

        private bool _isMouseDown = false;

        private Texture temp_texture;
        /// <summary>
        /// Set once progress reaches 0.4 during a stroke. It is cleared after every release, and
        /// UpdateDB's out value overwrites it on the last stroke.
        /// </summary>
        bool trunNext = false;
        /// <summary>
        /// Zero-based index of the stroke being traced. It wraps to 0 after the last stroke.
        /// </summary>
        int step = 0;

        bool isHitOnStartPoint = false;
        bool isTriggerEndPoint = false;

        /// <summary>
        /// True only while every held frame's raycast hit some collider. One miss clears
        /// isHitOnStartPoint as well, so it cannot become true again until the next press.
        /// </summary>
        bool inside = false;

        float timer;

        private void Start()
        {
            InitGameStatus();
        }

        bool isHit = false;

        bool capture = false;

        /// <summary>
        /// Copies the canvas into temp_texture once the pointer has stayed inside a collider whose
        /// name ends in "end" for over 0.1 s of summed frame time. The capture flag blocks further
        /// copies.
        /// </summary>
        private void TriggerEventSystem_OnTriggerStay2D(GameObject sender, UniversalEventArgs eventArgs)
        {
            if (inside)
            {
                if (eventArgs.target.name.EndsWith("end"))
                {
                    isTriggerEndPoint = true;

                    if (!capture)
                    {
                        timer += Time.deltaTime;
                        if (timer > 0.1f)
                        {
                            capture = true;
                            timer = 0;
                            Graphics.CopyTexture(painter.gameObject.GetComponent<MeshRenderer>().material.mainTexture, temp_texture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills any missing references by scene search, loads stroke 0's check data and allocates
        /// both snapshot textures.
        /// </summary>
        public void InitGameStatus()
        {
            if (gesture == null)
            {
                gesture = FindObjectOfType<FingerGesture>();
            }
            if (setting == null)
            {
                setting = FindObjectOfType<OtherSetting>();
            }
            if (areaCache == null)
            {
                areaCache = FindObjectOfType<AreaCache>();
            }
            if (audioCache == null)
            {
                audioCache = FindObjectOfType<AudioCache>();
            }

            if (cookie != null)
            {
                // Uses the cookie sprite's texture as the pen texture when one is assigned.
                painter.penMat.mainTexture = cookie.texture;
            }

            if (!isGuide)
            {
                canTouch = true;
            }

            proChecker.checkData = dBAccess.dataCache[step];
            proChecker.Reset();

            // Both snapshot textures match the painter's render size, use ARGB32 and have no depth
            // buffer, so Graphics.CopyTexture can copy between them and the canvas.
            temp_texture = new RenderTexture(painter.renderTexWidth, painter.renderTexHeight, 0, RenderTextureFormat.ARGB32);
            original_texture = new RenderTexture(painter.renderTexWidth, painter.renderTexHeight, 0, RenderTextureFormat.ARGB32);

            // Only an exact 0.8 is changed, to 0.6; any other brush scale is kept.
            if (painter.brushScale == 0.8f)
            {
                painter.brushScale = 0.6f;
            }

            // Resizes the start point's BoxCollider2D to 0.8 by 0.8 after a 0.02 delay rather than
            // at once.
            AsyncThread.AsyncEvent._instance.Create(new System.Action(() =>
            {
                var col = gesture.touch_start.GetComponent<BoxCollider2D>();
                col.size = new Vector2(0.8f, 0.8f);
            }), 0.02f, true);

            painter.penColor = Color.red;
        }

        /// <summary>
        /// Copies the canvas into temp_texture as soon as a collider named "...end" is entered,
        /// without the 0.1 s wait of the stay handler.
        /// </summary>
        private void TriggerEventSystem_OnTriggerEnter2D(GameObject sender, UniversalEventArgs eventArgs)
        {
            if (eventArgs.target.name.EndsWith("end"))
            {
                Debug.Log("capture");
                isTriggerEndPoint = true;
                Graphics.CopyTexture(painter.gameObject.GetComponent<MeshRenderer>().material.mainTexture, temp_texture);
            }
        }

        //update status when step < DB complete else new start
        private void UpdateStatus(int id = 0)
        {
            Debug.Log("调用id: " + id);
            Debug.Log("step: " + step);

            // The animation runs for the stroke just finished, before step advances.
            setting.PlayAnim(step);

            gesture.NextPath();

            // For any stroke but the last: the snapshot becomes the new baseline, the canvas is
            // set from it, and the checker loads the next stroke's data.
            if (step < dBAccess.Count - 1)
            {
                if (temp_texture == null)
                {
                    temp_texture = new RenderTexture(painter.renderTexture);
                }
                // original_texture now holds all accepted strokes, so a later failed stroke rolls
                // back to this point.
                Graphics.CopyTexture(temp_texture, original_texture);
                Graphics.CopyTexture(temp_texture, painter.gameObject.GetComponent<MeshRenderer>().material.mainTexture);

                proChecker.checkData = dBAccess.dataCache[++step];
                proChecker.Reset();

                trunNext = false;
                Debug.Log("update next");
            }
            else
            {
                // After the last stroke, step goes back to 0. UpdateDB decides through trunNext
                // whether the whole character passed. If it did, input stops and stars play at the
                // release point; if not, the checker starts over on step 0's stroke.
                step = 0;
                dBAccess.UpdateDB(proChecker, out trunNext);


                if (trunNext)
                {
                    enabled = false;
                    gesture.PlayStarEffect(end_pos);
                }
                else
                {
                    proChecker.checkData = dBAccess.dataCache[step];
                    proChecker.Reset();
                }
            }

            // Input opens again in both branches. When the whole character passed, the component
            // has already been disabled, so Update stops running.
            canTouch = true;
            AsyncThread.AsyncEvent._instance.Create(new System.Action(() =>
            {

            }), 0.02f, true);
        }

        /// <summary>
        /// Accepts a point when the slope from it to the end point is within 0.8 of the
        /// start-to-end slope and its y lies between the two ends with a 0.2 margin. Example: start
        /// (0,0), end (1,1) gives a slope of 1; point (0.5,0.6) gives 0.4 / 0.5 = 0.8 and is
        /// accepted. Strokes with equal start and end x or y match no branch and return false.
        /// </summary>
        private bool CheckArea(Vector3 mousPos)
        {
            var yy1 = (mousPos.y - gesture.GetStartPosition().y);
            var yy2 = (gesture.GetStartPosition().y - gesture.GetEndPosition().y);
            var yy = yy1 / yy2;

            var xx1 = (mousPos.x - gesture.GetStartPosition().x);
            var xx2 = (gesture.GetStartPosition().x - gesture.GetEndPosition().x);
            var xx = xx1 / xx2;

            if (gesture.GetStartPosition().x < gesture.GetEndPosition().x && gesture.GetStartPosition().y < gesture.GetEndPosition().y)
            {
                var log1 = (gesture.GetEndPosition().y - gesture.GetStartPosition().y) / (gesture.GetEndPosition().x - gesture.GetStartPosition().x);
                // A point with the same x as the end point divides by zero, giving an infinity or
                // NaN that fails both bounds, so it is rejected.
                var log2 = (gesture.GetEndPosition().y - mousPos.y) / (gesture.GetEndPosition().x - mousPos.x);
                Debug.Log("log1: " + log1 + "--" + log2);
                if (log2 > log1 - 0.8f && log2 < log1 + 0.8f && mousPos.y > gesture.GetStartPosition().y - 0.2f && mousPos.y < gesture.GetEndPosition().y + 0.2f)
                {
                    return true;
                }
            }
            else if (gesture.GetStartPosition().x < gesture.GetEndPosition().x && gesture.GetStartPosition().y > gesture.GetEndPosition().y)
            {
                var log1 = (gesture.GetEndPosition().y - gesture.GetStartPosition().y) / (gesture.GetEndPosition().x - gesture.GetStartPosition().x);
                var log2 = (gesture.GetEndPosition().y - mousPos.y) / (gesture.GetEndPosition().x - mousPos.x);
                Debug.Log("log2: " + log1 + "--" + log2);
                if (log2 > log1 - 0.8f && log2 < log1 + 0.8f && mousPos.y < gesture.GetStartPosition().y + 0.2f && mousPos.y > gesture.GetEndPosition().y - 0.2f)
                {
                    return true;
                }
            }
            else if (gesture.GetStartPosition().x > gesture.GetEndPosition().x && gesture.GetStartPosition().y > gesture.GetEndPosition().y)
            {
                var log1 = (gesture.GetEndPosition().y - gesture.GetStartPosition().y) / (gesture.GetEndPosition().x - gesture.GetStartPosition().x);
                var log2 = (gesture.GetEndPosition().y - mousPos.y) / (gesture.GetEndPosition().x - mousPos.x);
                Debug.Log("log3: " + log1 + "--" + log2);
                if (log2 < log1 + 0.8f && log2 > log1 - 0.8f && mousPos.y < gesture.GetStartPosition().y + 0.2f && mousPos.y > gesture.GetEndPosition().y - 0.2f)
                {
                    return true;
                }
            }
            else if (gesture.GetStartPosition().x > gesture.GetEndPosition().x && gesture.GetStartPosition().y < gesture.GetEndPosition().y)
            {
                var log1 = (gesture.GetEndPosition().y - gesture.GetStartPosition().y) / (gesture.GetEndPosition().x - gesture.GetStartPosition().x);
                var log2 = (gesture.GetEndPosition().y - mousPos.y) / (gesture.GetEndPosition().x - mousPos.x);
                Debug.Log("log4: " + log1 + "--" + log2);
                if (log2 < log1 + 0.8f && log2 > log1 - 0.8f && mousPos.y > gesture.GetStartPosition().y - 0.2f && mousPos.y < gesture.GetEndPosition().y + 0.2f)
                {
                    return true;
                }
            }

            return false;
        }

        Texture original_texture;
        Vector3 end_pos;

        private void Touched()
        {
            if (Input.GetMouseButtonDown(0) && canTouch)
            {
                _isMouseDown = true;

                gesture.Drawing();

                // A zero-direction Raycast reports the collider under the pointer.
                Vector2 worldMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                RaycastHit2D startHit = Physics2D.Raycast(worldMousePos, Vector2.zero);

                // Only a press on a collider named "...start" begins a stroke. Other presses still
                // set _isMouseDown but draw nothing, because isHit stays false.
                if (startHit.collider != null && startHit.collider.name.EndsWith("start"))
                {
                    isHitOnStartPoint = true;
                    isHit = true;

                    // The start collider is disabled while drawing and re-enabled after every
                    // release.
                    gesture.touch_start.GetComponent<BoxCollider2D>().enabled = false;
                    painter.ClickDraw(Input.mousePosition, Camera.main, painter.penMat.mainTexture, painter.brushScale, painter.penMat, painter.renderTexture, false);
                    // The area for the current step is enabled only during the stroke, and the
                    // step's voice clip plays on OtherSetting's player1.
                    areaCache[step].enabled = true;
                    setting.player1.clip = audioCache[step];
                    setting.player1.Play();
                }

            }
            else if (Input.GetMouseButtonUp(0) && _isMouseDown)
            {
                _isMouseDown = false;
                painter.EndDraw();
                proChecker.EndDraw();
                areaCache[step].enabled = false;

                var releasePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                releasePos.z = 0;
                // Stored for UpdateStatus, which plays the star effect at this point when the
                // whole character passes.
                end_pos = releasePos;

                Debug.Log("trunNext: " + trunNext.ToString());
                Debug.Log("inside: " + inside.ToString());

                // Both conditions are needed: enough checker progress, and no frame where the
                // pointer left every collider.
                if (trunNext && inside)
                {
                    canTouch = false;
                    Graphics.CopyTexture(painter.gameObject.GetComponent<MeshRenderer>().material.mainTexture, temp_texture);
                    UpdateStatus();
                }
                else
                {
                    // A failed stroke wipes the canvas and the checker, resets the guide, and puts
                    // back the last accepted snapshot.
                    painter.ClearCanvas();
                    proChecker.Reset();
                    gesture.InitPathMove();
                    if (original_texture != null)
                    {
                        Graphics.CopyTexture(original_texture, temp_texture);
                    }
                    if (temp_texture != null)
                    {
                        Graphics.CopyTexture(temp_texture, painter.gameObject.GetComponent<MeshRenderer>().material.mainTexture);
                    }
                }

                // All per-stroke flags are reset on every release, whatever the outcome.
                isHitOnStartPoint = false;
                isTriggerEndPoint = false;
                inside = false;
                isHit = false;
                trunNext = false;

                gesture.touch_start.GetComponent<BoxCollider2D>().enabled = true;
            }

            if (Input.GetMouseButton(0) && canTouch)
            {
                if (_isMouseDown)
                {
                    if (isHit)
                    {
                        painter.Drawing(Input.mousePosition, Camera.main, painter.renderTexture, true, false);
                        proChecker.Drawing(Input.mousePosition, Camera.main);
                    }

                    // 0.4 is the acceptance threshold. trunNext latches true once the checker
                    // reaches 0.4 and stays true until release.
                    if (proChecker.Progress >= 0.4f)
                    {
                        if (!trunNext)
                        {
                            trunNext = true;
                            Debug.Log("next");
                        }
                    }
                }

                if (isHitOnStartPoint)
                {
                    Vector2 worldMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    var hit = Physics2D.Raycast(worldMousePos, Vector2.zero);

                    // Any collider counts as inside; the first frame with none ends tracking for
                    // this stroke.
                    if (hit.collider != null)
                    {
                        inside = true;
                    }
                    else
                    {
                        inside = false;
                        isHitOnStartPoint = false;
                        Debug.Log("out");
                    }

                    var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    mousePos.z = 0;

                }
            }
        }

        /// <summary>
        /// Input is polled every frame; disabling the component in UpdateStatus stops it.
        /// </summary>
        private void Update()
        {
            Touched();
        }

    }
}
