/*
 * A click button driven by a 2D raycast instead of UI events. Each frame it checks for a left
 * mouse press while Interactable is true. It casts a point at the cursor against RayCastCheckLayer
 * and invokes Event when the hit collider's object is obj. A hit starts a cooldown of delay_Invoke
 * seconds, during which further hits are ignored. Start falls back to its own GameObject for obj
 * and moves obj to layer obj_layer.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RayerCastButton
{
    [AddComponentMenu("RaycastButton/RaycastButton")]
    public class RayerButton : MonoBehaviour, IButtonCoreAPI
    {
        public bool Interactable = true;

        public GameObject obj;
        [HideInInspector]
        public int obj_layer = 5;
        [HideInInspector]
        public UnityEvent Event;
        public LayerMask RayCastCheckLayer;
        [HideInInspector]
        public float delay_Invoke = 0f;
        /// <summary>
        /// True during the cooldown after a click. time counts up toward delay_Invoke.
        /// </summary>
        private bool touch_delay;
        private float time;
        private void Start()
        {
            obj = obj == null ? this.gameObject : obj;
            obj.layer = obj_layer;
        }

        public void SetGameObjectActiveTrue(GameObject obj)
        {
            obj.SetActive(true);
        }

        public void SetGameObjectActiveFalse(GameObject obj)
        {
            obj.SetActive(false);
        }

        public void ChangeDelayTime(float time)
        {
            delay_Invoke = time;
        }

        public void addOnClickEventListener(UnityAction p)
        {
            Event.AddListener(p);
        }


        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (Interactable == true)
                {
                    // A zero direction and zero distance make this a point test at the cursor's
                    // world position. It needs a camera tagged MainCamera.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 0, RayCastCheckLayer.value);
                    if (hit.collider != null && hit.collider.gameObject == obj)
                    {
                        if (touch_delay == false)
                        {
                            //按钮被点击,对应方法放在这里执行 type 2
                            Event?.Invoke();
                            time = 0;
                            touch_delay = true;
                        }
                    }
                }
            }
            // The cooldown keeps running while Interactable is false. With delay_Invoke 0.5 and
            // frames of 0.1, time reaches 0.5 after five frames, and the next frame clears the
            // flag. With the default 0, the flag clears on the following frame.
            if (touch_delay == true)
            {
                if (time < delay_Invoke)
                {
                    time += Time.deltaTime;
                }
                else touch_delay = false;
            }
        }




    }
}
