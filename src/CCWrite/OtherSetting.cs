/*
 * Drives the animation and sounds that go with each traced stroke, in one of seven scenarios
 * picked by animType. Start finds DBAccess, the clip cache and two AudioSources, then InitAnimator
 * picks one AnimatorMini and registers state callbacks. Most callbacks play a clip from clipCache
 * on player2, and one state per scenario calls ChineseSceneHelper.CompleteWrite. PaintController
 * calls PlayAnim(step) after each accepted stroke, and PlayAnim maps the stroke index to a state
 * name. On the last stroke (step == DB.Count - 1) it also sets an animator flag or schedules
 * completion, so that scenario's final state leads to the end. The chosen animator is shared by
 * every callback and step method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CCWrite
{
    public class OtherSetting : MonoBehaviour
    {
        /// <summary>
        /// Candidate animators filled in outside this code. Scenarios that take entry 0 need at
        /// least one element, and the random scenarios pick among all of them.
        /// </summary>
        [HideInInspector]
        public List<AnimatorMini> animators = new List<AnimatorMini>();

        /// <summary>
        /// Holds the effect clips, indexed by position. Each scenario reads fixed indices;
        /// BeatBalloon reads up to index 5.
        /// </summary>
        public AudioClipCache clipCache;

        /// <summary>
        /// player1 is not used by this class itself; PaintController plays each stroke's voice clip
        /// on it, while player2 carries the effect sounds here.
        /// </summary>
        public AudioSource player1;
        public AudioSource player2;

        /// <summary>
        /// The animator chosen by InitAnimator. Every listener closure and step method reads this
        /// field.
        /// </summary>
        private AnimatorMini animator;

        private DBAccess DB;

        /// <summary>
        /// Selects which Init method and which step method run; the value must stay the same
        /// between Start and the PlayAnim calls.
        /// </summary>
        public enum AnimType
        {
            //吃零食换脸
            EatFoodAndChangeColor,

            //不断吃东西（起名字）
            EatChip,

            //爆汽球
            BeatBalloon,

            //飞行器
            FlyMachine,

            //喝水
            Drink,

            //机器人
            Robot,

            //洗澡
            Bath
        }

        public AnimType animType = AnimType.EatFoodAndChangeColor;

        /// <summary>
        /// The fallbacks run before InitAnimator so that clipCache and both players are set before
        /// any registered callback can fire.
        /// </summary>
        private void Start()
        {
            DB = FindObjectOfType<DBAccess>();
            if (clipCache == null)
            {
                clipCache = FindObjectOfType<AudioClipCache>();
            }
            if (player1 == null)
            {
                // A missing player is created as a new GameObject carrying an AudioSource, so
                // later calls never see a null player.
                player1 = new GameObject("Player1", typeof(AudioSource)).GetComponent<AudioSource>();
            }
            if (player2 == null)
            {
                player2 = new GameObject("Player2", typeof(AudioSource)).GetComponent<AudioSource>();
            }

            // Must run last in Start: it needs the animators list filled, and it binds the
            // callbacks to the chosen animator.
            InitAnimator();
        }

        /// <summary>
        /// Walks parent links recursively and returns the root transform of the hierarchy; a
        /// transform with no parent returns itself.
        /// </summary>
        private Transform GetNode(Transform target)
        {
            if (target.parent != null)
            {
                return GetNode(target.parent);
            }
            else
            {
                return target;
            }
        }

        //初始化状态机
        private void InitAnimator()
        {
            // Four scenarios use animators[0]; EatFoodAndChangeColor, BeatBalloon and Drink pick
            // at random and activate their pick. An empty list makes the index throw
            // ArgumentOutOfRangeException.
            switch (animType)
            {
                case AnimType.EatFoodAndChangeColor:
                    GetRandomAnimator();
                    break;
                case AnimType.EatChip:
                    animator = animators[0];
                    InitEatChip();
                    break;
                case AnimType.BeatBalloon:
                    GetRandomAnimator();
                    InitBeatBalloon();
                    break;
                case AnimType.FlyMachine:
                    animator = animators[0];
                    InitFlyMachine();
                    break;
                case AnimType.Drink:
                    GetRandomAnimator();
                    InitDrink();
                    break;
                case AnimType.Robot:
                    animator = animators[0];
                    InitRobot();
                    break;
                case AnimType.Bath:
                    animator = animators[0];
                    InitBath();
                    break;
                default:
                    break;
            }
        }

        //飞行器机械锤
        private void InitFlyMachine()
        {
            Transform parent = animator.transform.parent;

            // The hammer effect is a sibling object named "default2" under the same parent. Find
            // returns null if it is absent, so the GetComponent call would then throw.
            var boom = parent.Find("default2").GetComponent<AnimatorMini>();

            // FlyMachine(step) enters state step + 1, so stroke 0 lands here. The first state
            // raises boom's sorting order above the main animator, and states "2" to "10" then
            // only replay the effect and clip 0.
            animator.AddListener("1", false, () =>
            {
                animator.anim.sortingOrder = 1;
                boom.anim.sortingOrder = 2;
                boom.anim.animation.Play("1");

                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("2", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("3", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("4", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("5", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("6", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("7", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("8", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("9", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("10", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });

            // "launch" plays clip 1 instead of the hit sound.
            animator.AddListener("launch", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[1];
                player2.Play();
            });

            // Two-leg exit: a 0.8 s move along path "1p", then after a 0.81 delay a jump to the
            // first point of "2p" and a second 0.8 s move. After another 0.8 the write is marked
            // complete, about 1.61 s after entry.
            animator.AddListener("a", false, () =>
            {
                player2.clip = clipCache[2];
                player2.Play();
                iTween.MoveTo(animator.anim.gameObject, iTween.Hash("path", iTweenPath.GetPath("1p"), "time", 0.8f, "loopType", "none", "easeType", "linear"));

                AsyncThread.AsyncEvent._instance.Create(new Action(() =>
                {
                    // Snapping to the path's first point first keeps the second tween from sliding
                    // in from where the first one ended.
                    animator.anim.transform.position = iTweenPath.GetPath("2p")[0];
                    iTween.MoveTo(animator.anim.gameObject, iTween.Hash("path", iTweenPath.GetPath("2p"), "time", 0.8f, "loopType", "none", "easeType", "linear"));

                    AsyncThread.AsyncEvent._instance.Create(new Action(() =>
                    {
                        ChineseSceneHelper.CompleteWrite();
                    }), 0.8f, true);
                }), 0.81f, true);
            });
            animator.AddListener("loop", true, () =>
            {

            });
        }

        //机器人
        private void InitRobot()
        {
            // Same hammer setup and numbered states as InitFlyMachine, but the exit hands off to
            // the "end" state instead of completing directly.
            Transform parent = animator.transform.parent;
            var boom = parent.Find("default2").GetComponent<AnimatorMini>();
            animator.AddListener("1", false, () =>
            {
                animator.anim.sortingOrder = 1;
                boom.anim.sortingOrder = 2;
                boom.anim.animation.Play("1");

                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("2", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("3", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("4", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("5", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("6", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("7", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("8", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("9", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("10", false, () =>
            {
                boom.anim.animation.Play("1");
                player2.clip = clipCache[0];
                player2.Play();
            });
            // Plays clip 1 and runs the same two 0.8 s path moves as the fly machine. It then
            // moves to "end" after 0.81, which puts completion on the "end" listener.
            animator.AddListener("a", false, () =>
            {
                player2.clip = clipCache[1];
                player2.Play();
                iTween.MoveTo(animator.anim.gameObject, iTween.Hash("path", iTweenPath.GetPath("1p"), "time", 0.8f, "loopType", "none", "easeType", "linear"));

                AsyncThread.AsyncEvent._instance.Create(new Action(() =>
                {
                    animator.anim.transform.position = iTweenPath.GetPath("2p")[0];
                    iTween.MoveTo(animator.anim.gameObject, iTween.Hash("path", iTweenPath.GetPath("2p"), "time", 0.8f, "loopType", "none", "easeType", "linear"));

                    AsyncThread.AsyncEvent._instance.Create(new Action(() =>
                    {
                        animator.ChangeState("end");
                    }), 0.81f, true);
                }), 0.81f, true);
            });
            // Completion for the robot scenario comes only through this state, which the "a"
            // callback enters.
            animator.AddListener("end", true, () =>
            {
                ChineseSceneHelper.CompleteWrite();
            });
        }

        //吃零食
        private void InitEatChip()
        {
            // EatChip always enters "eat". These listeners play clip 1 on "touch" and finish the
            // write on "touch (1)".
            animator.AddListener("touch (1)", true, () =>
            {
                ChineseSceneHelper.CompleteWrite();
            });

            animator.AddListener("touch", false, () =>
            {
                player2.clip = clipCache[1];
                player2.Play();
            });
        }

        //爆汽球
        private void InitBeatBalloon()
        {
            // BeatBalloon(step) enters state step + 2, so stroke 0 enters "2" and plays clip 0,
            // and stroke 4 enters "6" and plays clip 4. "over" plays clip 5.
            animator.AddListener("2", false, () =>
            {
                player2.clip = clipCache[0];
                player2.Play();
            });
            animator.AddListener("3", false, () =>
            {
                player2.clip = clipCache[1];
                player2.Play();
            });
            animator.AddListener("4", false, () =>
            {
                player2.clip = clipCache[2];
                player2.Play();
            });
            animator.AddListener("5", false, () =>
            {
                player2.clip = clipCache[3];
                player2.Play();
            });
            animator.AddListener("6", false, () =>
            {
                player2.clip = clipCache[4];
                player2.Play();
            });
            // Reaching "jump" ends the writing task for this scenario.
            animator.AddListener("jump", true, () =>
            {
                ChineseSceneHelper.CompleteWrite();
            });

            animator.AddListener("over", false, () =>
            {
                player2.clip = clipCache[5];
                player2.Play();
            });
        }

        //喝水
        private void InitDrink()
        {
            // Drink's last stroke enters "last", which plays clip 5. Strokes before it play
            // clipCache[step] from Drink().
            animator.AddListener("last", true, () =>
            {
                player2.clip = clipCache[5];
                player2.Play();
            });

            animator.AddListener("end", false, () =>
            {

            });
            // Completion for the drink scenario is bound to the "end" state.
            animator.AddListener("end", true, () =>
            {
                ChineseSceneHelper.CompleteWrite();
            });
        }

        //洗澡
        private void InitBath()
        {
            // Bath alternates between status1 (clip 0) and status2 (clip 1). "end" plays clip 2,
            // and "end_loop" plays clip 3 and finishes the write.
            animator.AddListener("status1", false, () =>
            {
                player2.clip = clipCache[0];
                player2.Play();
            });

            animator.AddListener("status2", false, () =>
            {
                player2.clip = clipCache[1];
                player2.Play();
            });

            animator.AddListener("end_loop", true, () =>
            {
                ChineseSceneHelper.CompleteWrite();
            });
            animator.AddListener("end_loop", false, () =>
            {
                player2.clip = clipCache[3];
                player2.Play();
            });
            animator.AddListener("end", false, () =>
            {
                player2.clip = clipCache[2];
                player2.Play();
            });
        }

        //随机动画
        private void GetRandomAnimator()
        {
            // Unity's integer Random.Range excludes the upper bound, so the index is always a
            // valid position, e.g. 0 to 2 for three animators. For an empty list it returns 0 and
            // the next line throws.
            int ran = UnityEngine.Random.Range(0, animators.Count);
            animators[ran].gameObject.SetActive(true);
            animator = animators[ran];
        }

        /// <summary>
        /// step is the zero-based index of the stroke just accepted. Each step method compares it
        /// with DB.Count - 1 to tell the last stroke from the others.
        /// </summary>
        public void PlayAnim(int step)
        {
            switch (animType)
            {
                case AnimType.EatFoodAndChangeColor:
                    EatFoodAndChangeColor(step);
                    break;
                case AnimType.EatChip:
                    EatChip(step);
                    break;
                case AnimType.BeatBalloon:
                    BeatBalloon(step);
                    break;
                case AnimType.FlyMachine:
                    FlyMachine(step);
                    break;
                case AnimType.Drink:
                    Drink(step);
                    break;
                case AnimType.Robot:
                    Robot(step);
                    break;
                case AnimType.Bath:
                    Bath(step);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 每次调用当前状态 +2
        /// </summary>
        private void EatFoodAndChangeColor(int step)
        {
            // Maps the stroke index into states "2" to "5". Trace: steps 0 to 3 give 2 to 5; step
            // 4 gives 6, forced to 4; step 5 gives 7, wrapped to 5 % 5 + 2 = 2; step 9 has 9 % 5 =
            // 4 and so gives 4.
            int state = step + 2;
            Debug.Log("before: " + state);

            //let change state 限定与数据库长度
            if (step % 5 > 3)
            {
                // A remainder of 4 would wrap to 6, past the highest state, so it is pinned to 4.
                state = 4;
            }
            if (state > 5)
            {
                // Wraps any index past 3 to remainder + 2, keeping the result between 2 and 5.
                state = step % 5 + 2;
            }

            Debug.Log("after: % " + step % 5 + " r " + state);

            animator.ChangeState(state.ToString());

            // Both branches play clip 0. Only the last stroke also schedules completion.
            if (step < DB.Count - 1)
            {
                player2.clip = clipCache[0];
                player2.Play();
            }
            else
            {
                player2.clip = clipCache[0];
                player2.Play();
                var duration = animator.duration;

                // Completion waits for the current state's duration plus 0.1, so the final
                // animation finishes first.
                AsyncThread.AsyncEvent._instance.Create(new Action(() =>
                {
                    ChineseSceneHelper.CompleteWrite();
                }), duration + 0.1f, true);
            }
        }

        /// <summary>
        /// 吃零食
        /// </summary>
        private void EatChip(int step)
        {
            // Every stroke enters "eat". Before the last entry, bool parameter 1 is cleared.
            if (step < DB.Count - 1)
            {
                animator.ChangeState("eat");
                player2.clip = clipCache[0];
                player2.Play();
            }
            else
            {
                // The flag is set before ChangeState so the new state already sees it.
                animator.SetBool(1, false);
                player2.clip = clipCache[0];
                player2.Play();
                animator.ChangeState("eat");
            }
        }

        /// <summary>
        /// 爆汽球
        /// </summary>
        private void BeatBalloon(int step)
        {
            if (step < DB.Count - 1)
            {
                // Stroke n enters state n + 2. On the last stroke, bool parameter 1 is set to true
                // first.
                animator.ChangeState((step + 2).ToString());
            }
            else
            {
                animator.SetBool(1, true);
                animator.ChangeState((step + 2).ToString());
            }
        }

        private void FlyMachine(int step)
        {
            if (step < DB.Count - 1)
            {
                // Stroke n enters state n + 1, matching the listeners "1" to "10", so ten strokes
                // at most have a hammer callback.
                animator.ChangeState((step + 1).ToString());
            }
            else
            {
                // Sets bool parameter 1 before the final numbered state is entered.
                animator.SetBool(1, true);
                animator.ChangeState((step + 1).ToString());
            }
        }

        /// <summary>
        /// 喝水
        /// </summary>
        private void Drink(int step)
        {
            if (step < DB.Count - 1)
            {
                // Stroke n enters state n + 2 and plays clipCache[n]. The last stroke instead
                // plays clip 4 and enters "last".
                animator.ChangeState((step + 2).ToString());
                player2.clip = clipCache[step];
                player2.Play();
            }
            else
            {
                // Here bool parameter 0 is cleared rather than parameter 1 being set.
                animator.SetBool(0, false);
                player2.clip = clipCache[4];
                player2.Play();
                animator.ChangeState("last");
            }
        }

        /// <summary>
        /// 机器人
        /// </summary>
        /// <param name="step"></param>
        private void Robot(int step)
        {
            if (step < DB.Count - 1)
            {
                animator.ChangeState((step + 1).ToString());
            }
            else
            {
                animator.SetBool(1, true);
                animator.ChangeState((step + 1).ToString());
            }
        }

        /// <summary>
        /// 洗澡
        /// </summary>
        /// <param name="step"></param>
        private void Bath(int step)
        {
            if (step < DB.Count - 1)
            {
                // Integer parameter 2 acts as a toggle: 0 enters status1 and stores 1, while 1
                // enters status2 and stores 0. Any other value changes nothing.
                if (animator.GetInteger(2) == 0)
                {
                    animator.ChangeState("status1");
                    animator.SetInteger(2, 1);
                }
                else if (animator.GetInteger(2) == 1)
                {
                    animator.ChangeState("status2");
                    animator.SetInteger(2, 0);
                }
            }
            else
            {
                // The last stroke sets bool parameter 1, then toggles the same way as the earlier
                // strokes.
                animator.SetBool(1, true);
                if (animator.GetInteger(2) == 0)
                {
                    animator.ChangeState("status1");
                    animator.SetInteger(2, 1);
                }
                else if (animator.GetInteger(2) == 1)
                {
                    animator.ChangeState("status2");
                    animator.SetInteger(2, 0);
                }
            }
        }
    }
}
