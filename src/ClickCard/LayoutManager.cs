/*
 * Handles a tap on one of the card animations. Touch locks further taps through stop_touched and
 * records the card index. On a delayed call it plays that card's animation and disables the button
 * stored by ForbiddenButton. GetAnimationName and ForbiddenButton must have set their values
 * before that delayed call runs. PlayAnim plays the "2" animation, then the named one, and asks
 * ClipManager for the matching word. When the word finishes, the lock is released and the shared
 * GlobalManager.step advances. Once every card's worth of taps is done, the tutorial flag is saved
 * and the read scene loads.
 */
using AsyncThread;
using static CourseFinger;
using DragonBones;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ClickCard
{
    public class LayoutManager : MonoBehaviour
    {
        [HideInInspector]
        public GameObject[] anim_obj = new GameObject[3];
        /// <summary>
        /// Stays true from a tap until its word audio finishes, so taps in between are ignored.
        /// </summary>
        public bool stop_touched;

        //当前点击的角标item
        public int current_clickId { get; private set; }
        public string current_animName { get; private set; }
        public RayerCastButton.RayerButton current_btn { get; private set; }
        public void Touch(int id)
        {
            if (!stop_touched)
            {
                stop_touched = true;
                current_clickId = id;
                // Deferred by one frame's deltaTime, so the animation name and button are read
                // when the delay ends, not at the tap.
                AsyncEvent._instance.Create(() =>
                {
                    PlayAnim(current_animName);
                    current_btn.Interactable = false;
                }, Time.deltaTime);


                //引导
                if (PlayerPrefs.GetInt("click_course") == 0)
                {
                    if (current_clickId == 0)
                    {
                        if (EnglishSceneHelper.LevelId == 1)
                        {
                            RayerCastButton.RayerButton[] rayerCastButtons = FindObjectsOfType<RayerCastButton.RayerButton>();
                            for (int i = 0; i < rayerCastButtons.Length; i++)
                            {
                                if (rayerCastButtons[i].gameObject.name != "1")
                                {
                                    rayerCastButtons[i].Interactable = true;
                                }
                            }
                            ShadowBake._instance.ReBake();
                            CourseFinger.ProxyFace.Dispose();
                        }
                    }
                }
            }
        }

        private void Start()
        {
            
        }

        public void GetAnimationName(string name)
        {
            current_animName = name;
        }

        public void ForbiddenButton(GameObject o)
        {
            current_btn = o.GetComponent<RayerCastButton.RayerButton>();
        }

        private void PlayAnim(string name)
        {
            // current_clickId indexes anim_obj and ClipManager.clips alike, so the two arrays must
            // be in the same card order.
            UnityArmatureComponent anim = anim_obj[current_clickId].GetComponent<UnityArmatureComponent>();
            anim.animation.Play("2", -1);
            // The named animation starts only after the "2" animation's duration has passed.
            AsyncEvent._instance.Create(() =>
            {
                anim.animation.Play(name, -1);
            }, anim.animation.GetState("2")._duration);

            ClipManager._instance.PlayAudio(current_clickId, new Action<bool>((bool done) =>
            {
                // The callback always passes true from ClipManager, so the lock is cleared after
                // every word.
                if (done)
                {
                    stop_touched = false;
                }
                // Counts finished taps, not distinct cards. With 3 anim_obj, the first two
                // finishes move step from 0 to 1 to 2, and the third finish, with step at 2, saves
                // the flag and changes scene.
                if (GlobalManager.step < (anim_obj.Length - 1))
                {
                    GlobalManager.step++;
                }
                else
                {
                    PlayerPrefs.SetInt("click_course", 1);

                    GlobalManager._instance.GameSetToScene(() =>
                    {
                        // Reset here because step is static and would otherwise carry into the
                        // next visit.
                        GlobalManager.step = 0;
                        EnglishSceneHelper.LoadReadScene();
                    });
                }
            }));
        }
    }
}
