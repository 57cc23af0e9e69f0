/*
 * Runs a coin-collection effect with a character, a coin button and coins flying along a path.
 * Awake picks type[6] as the active layout and moves its first child 5 units down. It also aligns
 * the iTween path to the main camera and starts the opening sound. StartCounter waits for the
 * coin's intro state and enables the coin button. On the first run it shows a looping guide
 * finger, and it schedules an automatic OnClick after disappearTime. OnClick stops those timers,
 * disables the coin and calls AddCoin. AddCoin slides the character back up and then asks
 * ObliqueThrowPool to spawn coins. ShowGoldCollector registers the pool's end event, which plays
 * the character's reaction, runs the callback and destroys this object. Other classes read
 * describe, coin_start_position and play_clip.
 */
using DragonBones;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

//----------------------------------------GoldCollectAnimation----------------------------------------
public class GoldCollectAnimation : MonoBehaviour
{
    public UnityArmatureComponent gold;
    public UnityArmatureComponent coin;
    public UnityArmatureComponent face;
    /// <summary>
    /// This is the first child's resting position, recorded before it is pushed down; AddCoin
    /// tweens back to it.
    /// </summary>
    private Vector3 ori_pos;
    public AudioSource player;
    /// <summary>
    /// Handle for the automatic collect timer; it belongs to AsyncEvent.reference and is stopped
    /// through that same runner.
    /// </summary>
    private Coroutine counter;
    private GameObject finger;
    /// <summary>
    /// Handles for the two steps of the finger loop; this stays null unless the guide finger was
    /// shown.
    /// </summary>
    private Coroutine[] coroutines;
    /// <summary>
    /// Seconds the coin stays clickable before OnClick runs by itself.
    /// </summary>
    public float disappearTime = 5;

    /// <summary>
    /// PhysicsObliqueThrow uses this as the iTween path name, so it must match the name of a path
    /// in the scene.
    /// </summary>
    public string describe { get; private set; }
    public GameObject currentActive { get; private set; }
    /// <summary>
    /// Set by SetPath to the camera-shifted first path node; ObliqueThrowPool places each spawned
    /// coin here.
    /// </summary>
    public Vector3 coin_start_position { get; private set; }
    public int coinCount { get; set; }
    /// <summary>
    /// SetResolution reads type[6], so the inspector must supply at least seven elements.
    /// </summary>
    public GameObject[] type = new GameObject[1];

    /// <summary>
    /// Indices 0, 5, 8, 9, 10 and 11 are played, so the inspector must supply at least twelve
    /// clips.
    /// </summary>
    public AudioClip[] clips = new AudioClip[2];

    //-----------------------------------------------------------------------------------------

    void Awake()
    {
        //获取屏幕分辨率，调用所有分辨率的调整方法
        Vector2 v = new Vector2(Screen.width, Screen.height);

        // The ninth child must carry a Canvas; it is bound to the main camera.
        transform.GetChild(8).GetComponent<Canvas>().worldCamera = Camera.main;

        // This must come before the next line, because SetResolution is what assigns
        // currentActive.
        SetResolution(Camera.main.aspect);
        ori_pos = currentActive.transform.GetChild(0).position;

        Debug.Log(ori_pos);
        // Moves the object down 5 units; the two-argument Vector3 also sets z to 0, so for example
        // (1, 2, 3) becomes (1, -3, 0).
        currentActive.transform.GetChild(0).position = new Vector3(currentActive.transform.GetChild(0).position.x, currentActive.transform.GetChild(0).position.y - 5);

        // A separate AudioSource object replaces whatever was assigned in the inspector; as a child
        // it goes with the collector when that is destroyed.
        GameObject playerObject = new GameObject("player", new Type[] { typeof(AudioSource) });
        // A new AudioSource replaces the one assigned in the inspector. As a child, it is
        // destroyed along with the collector.
        playerObject.transform.SetParent(transform);
        player = playerObject.GetComponent<AudioSource>();

        player.clip = clips[0];
        player.Play();

        // Requires a child named "guide"; otherwise .gameObject on the null result throws.
        finger = transform.Find("guide").gameObject;
        finger.SetActive(false);
    }

    //-----------------------------------------------------------------------------------------

    void Start()
    {
        // gold is replaced by the armature on the same first child whose position ori_pos tracks.
        gold = currentActive.transform.GetChild(0).GetComponent<UnityArmatureComponent>();
    }

    //-----------------------------------------------------------------------------------------

    public void StartCounter()
    {
        // Stopping the earlier timer keeps repeated calls from leaving two automatic collects
        // pending.
        if (counter != null)
        {
            AsyncThread.AsyncEvent.reference.StopCoroutine(counter);
        }

        // Everything below waits for the length of coin state "1".
        AsyncThread.AsyncEvent.reference.Create(() =>
        {
            //开启按钮的input认定
            if (PlayerPrefs.HasKey("USER_DEFAULT_CLICK") == false)
            {
                finger.SetActive(true);
                coroutines = new Coroutine[2];
                LoopFinger();
            }

            coin.GetComponent<TriggerButtonComponent>().Interactable = true;
            coin.animation.Play("11", 0);

            //即玩即走系统
            counter = AsyncThread.AsyncEvent.reference.Create(() =>
            {
                OnClick();
            }, disappearTime);
        }, coin.animation.GetState("1")._duration);
    }

    //-----------------------------------------------------------------------------------------

    private void LoopFinger()
    {
        // Plays "1", then "2" after the length of "1", then calls itself again after the length of
        // "2". Each step replaces its slot in coroutines, so OnClick always holds the latest
        // handles.
        finger.GetComponent<UnityArmatureComponent>().animation.Play("1", 1);

        coroutines[0] = AsyncThread.AsyncEvent.reference.Create(() =>
        {
            finger.GetComponent<UnityArmatureComponent>().animation.Play("2", 1);

            coroutines[1] = AsyncThread.AsyncEvent.reference.Create(() =>
            {
                LoopFinger();
            }, finger.GetComponent<UnityArmatureComponent>().animation.GetState("2")._duration);
        }, finger.GetComponent<UnityArmatureComponent>().animation.GetState("1")._duration);
    }

    //-----------------------------------------------------------------------------------------

    public void OnClick()
    {
        // Ending the pending finger steps breaks the LoopFinger chain before the finger is hidden.
        if (coroutines != null)
        {
            for (int i = 0; i < coroutines.Length; i++)
            {
                if (coroutines[i] != null)
                    AsyncThread.AsyncEvent.reference.StopCoroutine(coroutines[i]);
            }
        }

        finger.SetActive(false);

        //如果金币已经自动收集，则不操作
        //操作了当前金币停止操作
        if (counter != null)
        {
            AsyncThread.AsyncEvent.reference.StopCoroutine(counter);
        }

        // The button and collider are both switched off, so one coin cannot trigger a second
        // collect.
        coin.GetComponent<TriggerButtonComponent>().Interactable = false;
        coin.GetComponent<BoxCollider>().enabled = false;

        AddCoin(coinCount);

        // Marks the first click so that later StartCounter calls skip the guide finger.
        PlayerPrefs.SetInt("USER_DEFAULT_CLICK", 1);
    }

    //-----------------------------------------------------------------------------------------

    public void ShowGoldCollector(int gold_count, int anim, Action callback)
    {
        int isExecuteG = 0;

        // Reuses a scene object named "GoldCollecter" if one exists, otherwise instantiates the
        // prefab. Removing "(Clone)" lets the next Find locate it.
        GameObject _go = GameObject.Find("GoldCollecter");
        if (_go == null)
        {
            _go = Instantiate(Resources.Load<GameObject>("Prefabs/HappyTown/GoldCollecter"));
        }

        _go.name = _go.name.Replace("(Clone)", "");
        _go.GetComponent<GoldCollectAnimation>().PlayFaceAnimationWait(anim);

        if (isExecuteG != 0)
        {
            _go.GetComponent<GoldCollectAnimation>().AddCoin(0);
            coin.gameObject.SetActive(false);

            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                gold.animation.Play("13", -1);

                AsyncThread.AsyncEvent._instance.Create(() =>
                {
                    _go.GetComponent<GoldCollectAnimation>().PlayFaceAnimationContinue(anim, () =>
                    {
                        callback();
                        GameObject.Destroy(gameObject);
                    });
                }, gold.animation.GetState("13")._duration);
            }, 1f);
        }
        else
        {
            _go.GetComponent<GoldCollectAnimation>().AddCoin(gold_count);
        }

        //金币收集到位
        ObliqueThrowPool.ProxyFace.BindEndEvent(() =>
        {
            //出现获得金币的表情
            gold.animation.Play("55", -1);

            //等待时间后恢复正常
            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                gold.animation.Play("14", -1);

                AsyncThread.AsyncEvent._instance.Create(() =>
                {
                    _go.GetComponent<GoldCollectAnimation>().PlayFaceAnimationContinue(anim, () =>
                    {
                        callback();
                        GameObject.Destroy(gameObject);
                    });
                }, gold.animation.GetState("14")._duration);
            }, gold.animation.GetState("55")._duration);
        });
    }

    //------------------------------------动画等待---------------------------------------
    public void PlayFaceAnimationWait(int anim, Action callback = null)
    {
    }

    //-----------------------------------动画延续-----------------------------------------
    public void PlayFaceAnimationContinue(int anim, Action callback = null)
    {
        // Waits the length of gold state "8"; callback must not be null even though it defaults to
        // null.
        AsyncThread.AsyncEvent.reference.Create(() =>
        {
            callback();
        }, gold.animation.GetState("8")._duration);
    }

    public void ShowGoldIsCollect(Action callback)
    {
        GameObject _go = GameObject.Find("GoldCollecter");
        if (_go == null)
        {
            _go = Instantiate(Resources.Load<GameObject>("Prefabs/HappyTown/GoldCollecter"));
        }

        _go.name = _go.name.Replace("(Clone)", "");

        // Plays the same "55" then "14" reaction as the pool's end handler, but then runs callback
        // without destroying anything.
        gold.animation.Play("55", -1);

        //等待时间后恢复正常
        AsyncThread.AsyncEvent._instance.Create(() =>
        {
            gold.animation.Play("14", -1);

            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                callback();
            }, gold.animation.GetState("14")._duration);
        }, gold.animation.GetState("55")._duration);
    }

    //-------------------------------------------------------------------------
    //设置分辨率调整
    private void SetResolution(float value)
    {
        // The layout is always type[6] with the "other series" path name, whatever aspect is
        // passed in.
        describe = "other series";
        currentActive = type[6];
        type[6].SetActive(true);
        ScreenFixedUtil.Fixed(currentActive.transform.GetChild(0).gameObject);
        SetPath();

        // The CanvasFixed component is removed once the layout has been fixed.
        Destroy(gameObject.GetComponent<CanvasFixed>());
    }

    /// <summary>
    /// 调整金币轨迹路线
    /// </summary>
    private void SetPath()
    {
        // The path on the second child needs at least three nodes; the first three are authored
        // relative to the camera.
        iTweenPath path = currentActive.transform.GetChild(1).GetComponent<iTweenPath>();
        // Each node is offset by the camera's x and y; with the camera at (10, 0), a node at (-3,
        // 1) becomes (7, 1).
        path.nodes[0] = new Vector3(path.nodes[0].x + Camera.main.transform.position.x, path.nodes[0].y + Camera.main.transform.position.y, path.nodes[0].z);
        path.nodes[1] = new Vector3(path.nodes[1].x + Camera.main.transform.position.x, path.nodes[1].y + Camera.main.transform.position.y, path.nodes[1].z);
        path.nodes[2] = new Vector3(path.nodes[2].x + Camera.main.transform.position.x, path.nodes[2].y + Camera.main.transform.position.y, path.nodes[2].z);

        // The collector centres on the camera in x and y and keeps its own z.
        transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z);

        coin_start_position = path.nodes[0];

        //设置尾部终点 手头移动，并调整path中心点
        path.nodes[2] = new Vector3(currentActive.transform.GetChild(0).position.x, path.nodes[2].y, path.nodes[2].z);

        // This is a sum; the next lines divide it by 2 to get the midpoint. With a start x of 7
        // and an end x of 13, the middle node's x becomes 10.
        float center_x = (path.nodes[0].x + path.nodes[2].x);

        Debug.Log(center_x);

        path.nodes[1] = new Vector3(center_x / 2, path.nodes[1].y, path.nodes[1].z);
    }

    //-------------------------------------------------------------------------

    public void PlayAnimation(int type = 0)
    {
        // The parameter hides the field named type; 0 hides the first child and any other value
        // shows it.
        if (type == 0)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        else 
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    //-----------------------------------------------------------------------------------------
    
    public void AddCoin(int count)
    {
        // The character tweens back to ori_pos, linearly over 0.5 seconds.
        iTween.MoveTo(currentActive.transform.GetChild(0).gameObject, iTween.Hash(
            "position", ori_pos,
            "time", 0.5f,
            "loopType", "none",
            "easeType", "linear"));

        coin.animation.Play("22", -1);

        // After coin state "22" ends, clips[8] plays, the pool spawns the coins, and
        // PlayCoinEffect prepares the sound for the first coin.
        AsyncThread.AsyncEvent._instance.Create(() =>
        {
            player.clip = clips[8];
            player.Play();

            ObliqueThrowPool.ProxyFace.AddCoin(count);
            
            PlayCoinEffect(count);

        }, coin.animation.GetState("22")._duration);
    }

    public void PlayCoinEffect(int coin)
    {
        int c = coin;

        // The count is capped at 4 to match ObliqueThrowPool.AddCoin; for example 7 becomes 4 and
        // picks clips[11]. A count of 0 or less leaves play_clip as it was.
        if (coin > 4)
            c = 4;

        if (c == 1)
        {
            play_clip = () =>
            {
                player.clip = clips[5];
                player.Play();
            };
        }
        else if (c == 2)
        {
            play_clip = () =>
            {
                player.clip = clips[9];
                player.Play();
            };
        }
        else if (c == 3)
        {
            play_clip = () =>
            {
                player.clip = clips[10];
                player.Play();
            };
        }
        else if (c == 4)
        {
            play_clip = () =>
            {
                player.clip = clips[11];
                player.Play();
            };
        }
    }

    /// <summary>
    /// 判定设备特定的版本设置，根据c设备所出厂参数所地段屏幕参数格式
    /// </summary>
    public class DeviceSpecs
    {
        //设备的分辨率
        public Vector2 resolution;

        //针对该设备需要设置的精度
        public int setToValue;

        public string describe;
    }
    /// <summary>
    /// Set by PlayCoinEffect and invoked by the coin named coin_0 when its flight ends.
    /// </summary>
    public System.Action play_clip;
}
