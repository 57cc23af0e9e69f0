/*
 * Runs a step-by-step tracing exercise in which each entry of m_Paths is one step: a hint line is
 * drawn along the path, the player traces it, and a sound and particle burst mark the step's end.
 * Each step follows the same cycle. ShowTips draws the hint, then DrawReadyLine(true) starts the
 * step. Pickups or PickupThingsShowOverEvent then show the player and the touch line, and
 * DrawReadyLine(false) ends the step and advances m_CurrentWriteTimes. Update compares that index
 * with m_LastWriteTimes on mouse release to detect a finished step and start the next hint. After
 * the last step, one release starts the fireworks and the scene change.
 */
using DragonBones;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awoken controller is the one other scripts reach.
    /// </summary>
    public static GameController _instance;

    private bool m_IsGameOver;
    public bool IsGameOver
    {
        get
        {
            return m_IsGameOver;
        }
    }

    /// <summary>
    /// Cleared in Awake and whenever a step ends; nothing in this class sets it back to true.
    /// </summary>
    private bool m_IsTouchEnabled;
    public bool IsTouchEnabled
    {
        get
        {
            return m_IsTouchEnabled;
        }
        set
        {
            m_IsTouchEnabled = value;
        }
    }

    /// <summary>
    /// Ensures the GameOver coroutine is started only once, however many releases follow.
    /// </summary>
    private bool m_IsChangingScene;

    // 写字的次数
    private int m_MaxWriteTimes;
    /// <summary>
    /// Parallel lists read with the step index, so step i uses path i, ready line i, tips line i
    /// and touch line i.
    /// </summary>
    public List<iTweenPath> m_Paths;
    public List<DrawReadyLine> m_ReadyLine;
    public List<DrawTipsLine> m_TipsLines;
    public List<DrawTouchLine> m_TouchLines;
    public TipsIndex m_TipsIndex;

    public PlayerController m_Player;
    public PickupThingsController m_PickupThingsController;

    // 礼花动画
    private UnityArmatureComponent m_LiHuaAnimation;
    private AudioController m_AudioController;

    // 开始写一次时的writetimes
    private int m_LastWriteTimes;
    // 写字的次数
    private int m_CurrentWriteTimes;
    // 写完一个字之后蹦出来的粒子次数
    private int m_OverParticalTimes;

    // 触摸时粒子的下标
    [Range(0, 5)]
    public int m_ParticleIndex;
    // 触摸时粒子的对象
    private ParticleSystem m_TouchingParticlePrefab_1;
    private ParticleSystem m_TouchingParticlePrefab_2;
    private ParticleSystem m_TouchingParticlePrefab_3;
    private ParticleSystem m_TouchingParticlePrefab_4;
    private ParticleSystem m_TouchingParticlePrefab_5;
    private ParticleSystem m_TouchingParticlePrefab_6;
    // 写完一个字后蹦出来的particle
    private ParticleSystem m_WriteOverParticalPrefab;
    // 粒子实例
    private ParticleSystem m_TouchingParticle;
    /// <summary>
    /// A single reused instance, moved to the release point and replayed for every finished step.
    /// </summary>
    private ParticleSystem m_WriteOverParticle;

    // 游戏人物的初始位置
    private Vector3 m_PlayerStartPos;

    // 写完一个字的声音
    private AudioClip m_WriteOverClip;

	private void Awake () {
        _instance = this;
        m_AudioController = GetComponent<AudioController>();

        m_IsGameOver = false;
        IsTouchEnabled = false;

        m_IsChangingScene = false;

        // One step per path; with three paths the step indices run from 0 to 2.
        m_MaxWriteTimes = m_Paths.Count;
        m_CurrentWriteTimes = 0;
        m_OverParticalTimes = 0;
        // Update reads a mismatch between the two counters on release as a step having just
        // finished.
        m_LastWriteTimes = m_CurrentWriteTimes;

        // 初始化所有粒子类型
        m_TouchingParticlePrefab_1 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_1");
        m_TouchingParticlePrefab_2 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_2");
        m_TouchingParticlePrefab_3 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_3");
        m_TouchingParticlePrefab_4 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_4");
        m_TouchingParticlePrefab_5 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_5");
        m_TouchingParticlePrefab_6 = Resources.Load<ParticleSystem>("Particles/TouchingPatical_6");
        m_WriteOverParticalPrefab = Resources.Load<ParticleSystem>("Particles/WriteOverPartical");

        // Reads m_ParticleIndex, so the inspector value must be set before Awake; one instance is
        // then reused for every touch.
        InitTouchParticle();
        m_WriteOverParticle = Instantiate(m_WriteOverParticalPrefab, Vector3.zero, m_WriteOverParticalPrefab.transform.localRotation);
        // Stopped right after creation so nothing shows until Update plays it.
        m_WriteOverParticle.Stop();
        Shader shader = m_TouchingParticle.GetComponent<Renderer>().material.shader;
        m_TouchingParticle.GetComponent<Renderer>().material.shader = shader;
        m_TouchingParticle.Stop();

        // 写完一个字时的声音
        m_WriteOverClip = Resources.Load<AudioClip>("Audios/Write/WriteOver");
    }

    private void Start()
    {
        // 初始化礼花动画
        GameObject lihua = Resources.Load<GameObject>("Particles/LihuaAnimation");
        // Created once and paused here; only GameOver plays it.
        m_LiHuaAnimation = Instantiate(lihua).GetComponent<UnityArmatureComponent>();
        m_LiHuaAnimation.animation.Stop(null);

        // Shows the first hint; since m_CurrentWriteTimes is still 0, ShowTips skips hiding
        // pickups.
        StartCoroutine(ShowTips());
    }

	/// <summary>
    /// 初始化触摸时粒子对象
    /// </summary>
    private void InitTouchParticle()
    {
        ParticleSystem touchingParticlePrefab = null;
        switch (m_ParticleIndex)
        {
            case 0:
                touchingParticlePrefab = m_TouchingParticlePrefab_1;
                break;
            case 1:
                touchingParticlePrefab = m_TouchingParticlePrefab_2;
                break;
            case 2:
                touchingParticlePrefab = m_TouchingParticlePrefab_3;
                break;
            case 3:
                touchingParticlePrefab = m_TouchingParticlePrefab_4;
                break;
            case 4:
                touchingParticlePrefab = m_TouchingParticlePrefab_5;
                break;
            case 5:
                touchingParticlePrefab = m_TouchingParticlePrefab_6;
                break;
        }
        // If no prefab was chosen or loaded, no touch particle instance is created.
        if (touchingParticlePrefab)
        {
            m_TouchingParticle = Instantiate(touchingParticlePrefab, Vector3.zero, touchingParticlePrefab.transform.localRotation);
        }
    }

	private void Update()
    {
        Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // 如果写完了一个字，就播放particle
        if (Input.GetMouseButtonUp(0) && m_LastWriteTimes != m_CurrentWriteTimes)
        {
            // Fires on the release after DrawOverEvent advanced the index. With 3 paths, finishing
            // step 0 sets current to 1 while last is still 0, so the hint for step 1 starts and
            // the resync below makes this fire once per step. It never fires for the last step,
            // because that step sets game over instead of advancing.
            StartCoroutine(ShowTips());
            m_LastWriteTimes = m_CurrentWriteTimes;
            AudioSource.PlayClipAtPoint(m_WriteOverClip, new Vector3(0.0f, 0.0f, -10.0f));                       // 载入音效
            m_OverParticalTimes++;
            m_WriteOverParticle.transform.position = new Vector3(touchPos.x, touchPos.y, 0);
            m_WriteOverParticle.Play();
        }

        // particle translate
        if (Input.GetMouseButtonDown(0))
        {
            // Starts the trail at the press point and keeps it following the cursor while held.
            m_TouchingParticle.Play();
            m_TouchingParticle.transform.position = new Vector3(touchPos.x, touchPos.y, 0);
        }
        if (Input.GetMouseButton(0))
        {
            m_TouchingParticle.transform.position = new Vector3(touchPos.x, touchPos.y, 0);
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_TouchingParticle.Stop();
            m_TouchingParticle.transform.position = new Vector3(touchPos.x, touchPos.y, 0);

            // Covers the final step, which the branch above skips. With 3 paths, steps 0 and 1
            // bring the count to 2, and the release after step 2 plays the burst and makes it 3;
            // later releases play nothing.
            if (IsGameOver && m_OverParticalTimes < m_MaxWriteTimes)
            {
                AudioSource.PlayClipAtPoint(m_WriteOverClip, new Vector3(0.0f, 0.0f, -10.0f));                                       // 载入音效
                m_OverParticalTimes++;
                m_WriteOverParticle.transform.position = new Vector3(touchPos.x, touchPos.y, 0);
                m_WriteOverParticle.Play();
            }

            if (IsGameOver && !m_IsChangingScene)
            {
                m_IsChangingScene = true;
                StartCoroutine(GameOver());
            }
        }
    }

    private IEnumerator ShowTips()
    {
        // The player is hidden while the hint plays, and after a one-second pause the current
        // step's tips line is enabled and drawn along its path.
        m_Player.Hide();
        // No pickup is shown before the first stroke, so there is nothing to hide yet; a scene may
        // have no pickups at all.
        if (m_CurrentWriteTimes != 0 && m_PickupThingsController != null)
            m_PickupThingsController.Hide();
        yield return new WaitForSeconds(1f);
        m_TipsLines[m_CurrentWriteTimes].gameObject.SetActive(true);
        m_TipsLines[m_CurrentWriteTimes].StartDrawLine(m_Paths[m_CurrentWriteTimes]);
    }

    /// <summary>
    /// 绘制一遍虚线时结束执行方法
    /// </summary>
    private void DrawOverEvent()
    {
        // The last index is never advanced. With 3 paths, finishing index 2 gives 2 + 1 >= 3, so
        // game over is set and the index stays 2, within range of every list.
        if (m_CurrentWriteTimes + 1 >= m_MaxWriteTimes)
        {
            m_IsGameOver = true;
        }
        else
        {
            m_CurrentWriteTimes++;
        }
    }

    public void DrawReadyLine(bool isStart, Vector3 playerStartPos)
    {
        // Both the start call and the end call of a step index the ready line by the current step,
        // which only moves after DrawEnd.
        DrawReadyLine readyLine = m_ReadyLine[m_CurrentWriteTimes];
        if (isStart)
        {
            readyLine.DrawStart();
            m_TipsIndex.ShowIndex();

            // Stored so PickupThingsShowOverEvent can place the player here even when it runs
            // later.
            m_PlayerStartPos = playerStartPos;

            // Without a pickup controller the player is shown at once; otherwise pickups are shown
            // for m_LastWriteTimes, which Update resyncs when it starts this step's hint.
            if (m_PickupThingsController == null)
                PickupThingsShowOverEvent();
            else
                m_PickupThingsController.ShowByIndex(m_LastWriteTimes);

            return;
        }
        // Touch is turned off before the index advances, ending input for the finished step.
        IsTouchEnabled = false;
        readyLine.DrawEnd();

        DrawOverEvent();
    }

    public void PickupThingsShowOverEvent()
    {
        m_Player.Show(m_PlayerStartPos);

        // Prepares the touch line of the current step and plays its letter audio once the player
        // is visible.
        m_TouchLines[m_CurrentWriteTimes].Init();
        m_AudioController.PlayerLetterAudio();
    }

    private IEnumerator GameOver()
    {
        // Waits 1.2 seconds, plays the end sound and the fireworks animation named "1" once, then
        // waits 4 seconds before changing scene.
        yield return new WaitForSeconds(1.2f);
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Audios/Write/GameOver"), new Vector3(0.0f, 0.0f, -10.0f));

        m_LiHuaAnimation.animation.Play("1", 1);
        yield return new WaitForSeconds(4f);
        ScenesController.GetInstance().ChangeScene();
    }
}
