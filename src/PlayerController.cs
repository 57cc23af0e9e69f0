/*
 * Moves the bird with a drag gesture and plays its DragonBones direction animations. Show places
 * the bird three units above a start position, and PlayerInto drops it at 7 units per second;
 * landing starts the game. While the game runs, PlayerDirection lets a press on the Player
 * collider drag the bird to the pointer and sets GameController.IsTouchEnabled. On release,
 * PlayerMoveBack glides the bird back to the start position unless the game is over. Hide shrinks
 * it to zero scale and stops input.
 */
using System;
using UnityEngine;
using DragonBones;

/// <summary>
/// 控制鸟的移动和动画
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// When true, the bird uses the four direction animations and starts on the down one; when
    /// false, it only plays m_NormalAnimationName.
    /// </summary>
    public bool m_IsDirection;
    public string m_UpAnimationName;
    public string m_DownAnimationName;
    public string m_LeftAnimationName;
    public string m_RightAnimationName;
    public string m_NormalAnimationName;

    private UnityArmatureComponent m_DBAnimation;
    private BoxCollider m_BoxCollider;

    /// <summary>
    /// The last dragged position; SetDirection measures movement from it, so each frame is compared
    /// against the previous frame's pointer position.
    /// </summary>
    private Vector3 m_FirstPos;
    private Vector3 m_StartPos;
    private Vector3 m_GoPos;
    private Vector3 m_TargetPos;
    /// <summary>
    /// Unit vector from the release point toward m_StartPos, or zero when the two coincide.
    /// </summary>
    private Vector3 m_BackDirection;
    private Direction m_Direction;
    private bool m_IsChangeDirection;
    private bool m_IsStartAction;
    private bool m_IsStartGame;
    private bool m_IsShowPlayer;
    /// <summary>
    /// Makes a mouse-up count only after a press that began on the bird.
    /// </summary>
    private bool m_IsTouchUpEnabled;
    private AudioClip m_DownClip;

    private void Start()
    {
        m_DBAnimation = GetComponent<UnityArmatureComponent>();
        m_BoxCollider = GetComponent<BoxCollider>();
        m_DownClip = Resources.Load<AudioClip>("Audios/Write/Down");

        m_FirstPos = Vector3.zero;
        m_BackDirection = Vector3.zero;
        m_IsChangeDirection = false;
        m_IsStartGame = false;
        m_IsStartAction = false;
        m_IsShowPlayer = false;
        m_IsTouchUpEnabled = false;

        if (!m_IsDirection)
        {
            if (m_NormalAnimationName == "")
            {
                Debug.Log("Animation Name is Null");
                return;
            }
            m_DBAnimation.animation.Play(m_NormalAnimationName);
        }
        else
        {
            if (m_DownAnimationName == "")
            {
                Debug.Log("Animation Name is Null");
                return;
            }
            m_DBAnimation.animation.Play(m_DownAnimationName);
        }
    }

    private void Update()
    {
        PlayerInto();

        PlayerMoveBack();

        PlayerDirection();
    }

    /// <summary>
    /// 显示位置 游戏开始时一小段距离位移动画
    /// </summary>
    private void PlayerInto()
    {
        if (m_IsShowPlayer)
        {
            transform.Translate(Vector3.down*Time.deltaTime * 7);
            // Stops within 0.05 of the start or once the bird is at or below it, so a large frame
            // step cannot carry it past the start.
            if (Vector3.Distance(transform.position, m_StartPos) < 0.05f || transform.position.y <= m_StartPos.y)
            {
                transform.position = m_StartPos;
                m_IsStartGame = true;
                m_IsShowPlayer = false;
                AudioSource.PlayClipAtPoint(m_DownClip, new Vector3(0, 0, -10));
            }
        }
    }

    /// <summary>
    /// 游戏结束时 回到原点
    /// </summary>
    private void PlayerMoveBack()
    {
        if (m_IsStartAction)
        {
            float delaTime = 0;
            // Releases between 0.2 and 2 units from the start return at 2 units per second, and
            // all others at 5; for example, a release 1 unit away takes about half a second.
            if (Vector3.Distance(m_StartPos, m_GoPos) < 2f && Vector3.Distance(m_StartPos, m_GoPos) > 0.2f)
            {
                delaTime = Time.deltaTime*2;
            }
            else
            {
                delaTime = Time.deltaTime*5;
            }

            // Snaps to the start when the remaining distance is no more than this frame's step, or
            // at once when there is no direction. It then re-enables the collider and returns to
            // the down animation.
            if (m_BackDirection == Vector3.zero || (m_StartPos - transform.position).sqrMagnitude <= (m_BackDirection*delaTime).sqrMagnitude)
            {
                transform.position = m_StartPos;
                m_BoxCollider.enabled = true;
                m_IsStartAction = false;
                if (m_DBAnimation.animation.lastAnimationName != m_DownAnimationName)
                {
                    m_DBAnimation.animation.Play(m_DownAnimationName);
                }
            }
            else
            {
                transform.Translate(m_BackDirection*delaTime);
            }
        }
    }

    /// <summary>
    /// 获取方向
    /// </summary>
    private void PlayerDirection()
    {
        // Input is read only after landing and while no return move is running.
        if (m_IsStartGame && !m_IsStartAction)
        {
            RaycastHit hit;
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
            {
                if (hit.collider.gameObject.tag == "Player" && Input.GetMouseButtonDown(0))
                {
                    GameController._instance.IsTouchEnabled = true;
                    m_IsChangeDirection = true;
                    m_IsTouchUpEnabled = true;
                }
            }

            if (Input.GetMouseButtonUp(0) && m_IsTouchUpEnabled)
            {
                m_IsChangeDirection = false;
                GameController._instance.IsTouchEnabled = false;
                m_IsTouchUpEnabled = false;

                // After game over the bird stays where it was released.
                if (!GameController._instance.IsGameOver)
                {
                    m_BoxCollider.enabled = false;
                    m_GoPos = transform.position;
                    m_BackDirection = Vector3.Normalize(m_StartPos - m_GoPos);
                    m_IsStartAction = true;
                    // A release more than 0.2 units away turns the bird toward the start, measured
                    // from the last drag point.
                    if (Vector3.Distance(m_StartPos, m_GoPos) > 0.2f)
                        SetDirection(m_StartPos);
                }
                else
                {
                    m_IsStartAction = false;
                }
            }

            if (m_IsChangeDirection)
            {
                // The pointer is converted to world space with z forced to 0, so the bird stays on
                // the scene plane.
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 pos = new Vector3(touchPos.x, touchPos.y, 0);

                if (m_IsDirection)
                {
                    // If any direction name is empty, the method returns before moving, so the
                    // bird does not follow the pointer that frame.
                    if (m_UpAnimationName == "" || m_DownAnimationName == "" || m_LeftAnimationName == "" ||
                        m_RightAnimationName == "")
                    {
                        Debug.Log("Animation Name is null");
                        return;
                    }
                    SetDirection(pos);
                }

                transform.position = pos;
                m_FirstPos = pos;
            }
        }
    }

    /// <summary>
    /// 设置鸟的方向
    /// </summary>
    /// <param name="touchPos"></param>
    private void SetDirection(Vector3 touchPos)
    {
        float x = touchPos.x - m_FirstPos.x;
        float y = touchPos.y - m_FirstPos.y;

        // The larger axis decides the direction, but only if it exceeds the other by more than
        // 0.01; for example, (0.3, -0.1) picks Right, while (0.1, 0.105) picks nothing and leaves
        // the animation unchanged.
        if (Mathf.Abs(x) - Mathf.Abs(y) > 0.01f)
        {
            if (x > 0)
            {
                m_Direction = Direction.Right;
                // An animation is restarted only when it differs from the last one played, so
                // repeated calls in the same direction keep it running.
                if (m_DBAnimation.animation.lastAnimationName != m_RightAnimationName)
                {
                    m_DBAnimation.animation.Play(m_RightAnimationName);
                }
            }
            else
            {
                m_Direction = Direction.Left;
                if (m_DBAnimation.animation.lastAnimationName != m_LeftAnimationName)
                {
                    m_DBAnimation.animation.Play(m_LeftAnimationName);
                }
            }
        }
        else if (Mathf.Abs(y) - Mathf.Abs(x) > 0.01f)
        {
            if (y > 0)
            {
                m_Direction = Direction.Up;
                if (m_DBAnimation.animation.lastAnimationName != m_UpAnimationName)
                {
                    m_DBAnimation.animation.Play(m_UpAnimationName);
                }
            }
            else
            {
                m_Direction = Direction.Down;
                if (m_DBAnimation.animation.lastAnimationName != m_DownAnimationName)
                {
                    m_DBAnimation.animation.Play(m_DownAnimationName);
                }
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="startPos">开始的位置</param>
    public void Show(Vector3 startPos)
    {
        m_StartPos = startPos;
        // Starts 3 units above the start with z at 0; PlayerInto then moves it down until it
        // lands.
        transform.position = new Vector3(startPos.x,startPos.y + 3, 0);
        transform.localScale = Vector3.one;
        m_IsShowPlayer = true;
        m_DBAnimation.animation.Play(m_DownAnimationName);
    }

    /// <summary>
    /// 结束时 隐藏
    /// </summary>
    public void Hide()
    {
        // Zero scale hides the bird, and clearing m_IsStartGame stops PlayerDirection until Show
        // lands it again.
        transform.localScale = Vector3.zero;
        m_IsStartGame = false;
        m_IsChangeDirection = false;
    }
}
