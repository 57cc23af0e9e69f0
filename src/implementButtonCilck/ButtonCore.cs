/*
 * A raycast click button like RayerButton, but fixed to layer 5 for both its object and its hit
 * mask, with a default cooldown of 2 seconds. Start sets obj to this GameObject when empty and
 * subscribes to the "cancelMoveBookshelfs" message, which clears isRunBookshelfs. OnDestroy
 * removes the same handler, so no message reaches a destroyed button.
 */
using UnityEngine;
using UnityEngine.Events;

namespace implementButtonCilck
{
    public class ButtonCore : MonoBehaviour,IButtonCoreAPI
    {
        public bool Interactable = true;
        public GameObject obj;
        public UnityEvent Event;
        public float delay_Invoke = 2;
        private bool touch_delay;
        private float time;

        private bool isRunBookshelfs;

        // Start is called before the first frame update
        void Start()
        {
            if (obj == null)
                obj = this.gameObject;
            // Moving obj to layer 5 matches the 1 << 5 mask in Update. Without it the raycast
            // could not hit obj.
            obj.layer = 5;

            isRunBookshelfs = true;
            Messenger.AddListener("cancelMoveBookshelfs", cancelMoveBookshelfs);
        }

        private void OnDestroy()
        {
            Messenger.RemoveListener("cancelMoveBookshelfs", cancelMoveBookshelfs);
        }


        private void cancelMoveBookshelfs()
        {
            isRunBookshelfs = false;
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
                    // 1 << 5 is the bit mask for layer 5 alone, so only colliders on that layer
                    // are tested.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 0, 1 << 5);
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
            // With the default delay_Invoke of 2, clicks stay ignored until about two seconds of
            // frame time have passed since the last accepted click.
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
