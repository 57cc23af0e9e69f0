/*
 * Lets the player drag a 2D object with the mouse or a finger and either snap it onto a target or
 * send it back. A press that hits a collider passing Condition picks that object, or a copy of it,
 * and records its start point and grip offset; while held, Update keeps it under the pointer.
 * Targets arrive through Messenger broadcasts, such as those MoveTargetObject sends, which
 * CollisionTarget stores. On release, or at once in AutoMoveToTarget mode, CheckInTarget chooses
 * MoveToTarget or MoveOrigin; both start iTweenUtil tweens, and isMoveing blocks all input until
 * iTweenOncomplete clears the drag state.
 */
using System;
using UnityEngine;
public class MoveTargetTouch : MonoBehaviour
{
    /// <summary>
    /// 触摸下去时生成一个相同游戏对象进行移动
    /// </summary>
    public bool IsCopy = false;
    /// <summary>
    /// 开启自动移动到达目的地
    /// </summary>
    public bool AutoMoveToTarget;
    /// <summary>
    /// 进入触摸点，用于消息传递的特殊化
    /// </summary>
    public bool IsMoveToTouchPosition;
    /// <summary>
    /// 消息传递的名字，多对象需要修改保证每个对象一致
    /// </summary>
    public string MessengerName;
    /// <summary>
    /// 移动z轴，用于对象重叠设置
    /// </summary>
    public float MoveObjectZ;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float MoveSpeed;
    /// <summary>
    /// 回归原点速度
    /// </summary>
    public float MoveOriginSpeed;
    /// <summary>
    /// 旋转速度
    /// </summary>
    public float RotateSpeed;
    /// <summary>
    /// 缩放速度
    /// </summary>
    public float ScaleSpeed;
    /// <summary>
    /// 点击对象条件
    /// </summary>
    [HideInInspector]
    public Func<GameObject, bool> Condition;
    /// <summary>
    /// 鼠标按下时触发状态回调
    /// </summary>
    [HideInInspector]
    public Action<GameObject> MouseDownCallback;
    /// <summary>
    /// 鼠标抬起时触发状态回调
    /// </summary>
    [HideInInspector]
    public Action<GameObject> MouseUpCallback;
    /// <summary>
    /// 检查正确与否
    /// </summary>
    public Func<GameObject, GameObject, bool> CheckCorrect;
    /// <summary>
    /// 移动对象注入
    /// </summary>
    public Action<GameObject, Vector3> MoveObjectInject;
    /// <summary>
    /// 移动至目标中心点
    /// </summary>
    public Func<GameObject, GameObject, Vector3> MoveTargetPosition;
    /// <summary>
    /// 移动后的角度
    /// </summary>
    public Func<GameObject, GameObject, Vector3> RotationTargetVector;
    /// <summary>
    /// 移动后旋转的对象
    /// </summary>
    public Func<GameObject, GameObject, GameObject> RotationTargetObject;
    /// <summary>
    /// 移动后的大小
    /// </summary>
    public Func<GameObject, GameObject, Vector3> ScaleTargetVector;
    /// <summary>
    /// 移动后需要缩放的对象
    /// </summary>
    public Func<GameObject, GameObject, GameObject> ScaleTargetObject;
    /// <summary>
    /// 移动至目的地回调函数
    /// </summary>
    [HideInInspector]
    public Action<GameObject, GameObject> MoveTargetCallback;
    /// <summary>
    /// 移动至目的地完成后状态回调
    /// </summary>
    [HideInInspector]
    public Action<GameObject, GameObject> MoveTargetCompleteCallback;
    /// <summary>
    /// 返回完成后状态回调
    /// </summary>
    [HideInInspector]
    public Action<GameObject> MoveOriginCompleteCallback;
    /// <summary>
    /// 返回目的地注入
    /// </summary>
    [HideInInspector]
    public Func<GameObject, Vector3, Vector3> MoveOriginInject;

    /// <summary>
    /// 移动对象是否按下
    /// </summary>
    private bool isTouched;
    /// <summary>
    /// 需要移动对象
    /// </summary>
    private GameObject touchObject;
    /// <summary>
    /// 是否在目标内触发
    /// </summary>
    private bool isInTarget;
    /// <summary>
    /// 保存对象原始位置
    /// </summary>
    private Vector3 originPosition;
    /// <summary>
    /// 是否正在相关动画移动
    /// </summary>
    private bool isMoveing;
    /// <summary>
    /// 目标对象
    /// </summary>
    private GameObject targetObject;

    /// <summary>
    /// 鼠标点击偏移量
    /// </summary>
    private Vector3 offset;
    // Use this for initialization
    void Start()
    {
        isInTarget = false;
        originPosition = Vector3.zero;
        isMoveing = false;
        // Zero speeds fall back to 0.5; they reach iTweenUtil as durations, so 0.5 means a
        // half-second tween.
        if (MoveSpeed == 0)
        {
            MoveSpeed = 0.5f;
        }
        if (MoveOriginSpeed == 0)
        {
            MoveOriginSpeed = 0.5f;
        }
        if (RotateSpeed == 0)
        {
            RotateSpeed = 0.5f;
        }
        if (ScaleSpeed == 0)
        {
            ScaleSpeed = 0.5f;
        }
        if (string.IsNullOrEmpty(MessengerName))
        {
            // The default channel matches MoveTargetObject, so the two pair up unless both are
            // renamed.
            MessengerName = "CollisionTarget";
        }
        // The listener refers to this instance, so it is removed in OnDestroy and whenever
        // ModifyMessengerName switches channels.
        Messenger<bool, GameObject, GameObject>.AddListener(MessengerName, CollisionTarget);

    }

    /// <summary>
    /// 改变消息名称
    /// </summary>
    /// <param name="name"></param>
    public void ModifyMessengerName(string name)
    {
        // Unsubscribing under the old name first stops the old channel from still reaching
        // CollisionTarget.
        Messenger<bool, GameObject, GameObject>.RemoveListener(MessengerName, CollisionTarget);
        MessengerName = name;
        Messenger<bool, GameObject, GameObject>.AddListener(MessengerName, CollisionTarget);
    }

    private void OnDestroy()
    {
        Messenger<bool, GameObject, GameObject>.RemoveListener(MessengerName, CollisionTarget);
    }
    public void Update()
    {
        // While a tween runs, presses and releases are ignored and the held object stops following
        // the pointer.
        if (isMoveing)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction makes the raycast a point test at the cursor's world position.
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // Condition must be set before a click lands on a collider; it decides which objects
            // may be picked.
            if (hit2D.collider != null && Condition(hit2D.collider.gameObject))
            {
                isTouched = true;
                // The offset keeps the grip point: object at (2,1) and press at (1.5,1) give
                // (0.5,0), so a pointer at (3,2) later puts the object at (3.5,2).
                offset = hit2D.collider.gameObject.transform.position - TouchUtil.GetCurrentPlatformClickPosition(Camera.main);
                originPosition = hit2D.collider.gameObject.transform.position;
                // In copy mode the clone is dragged and the original stays where it was.
                if (IsCopy)
                {
                    touchObject = GameObject.Instantiate(hit2D.collider.gameObject, hit2D.collider.gameObject.transform.position, Quaternion.identity);
                }
                else
                {
                    touchObject = hit2D.collider.gameObject; 
                }
                if (MouseDownCallback != null)
                {
                    MouseDownCallback(touchObject);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // In auto mode any target report for the held object has already started a snap or a
            // return, which locks input, so a release that gets here touched no target and goes
            // back.
            if (!AutoMoveToTarget)
            {
                CheckInTarget();
            }
            else
            {
                MoveOrigin();
            }
            // touchObject is null here when the press hit nothing that passed Condition.
            if (MouseUpCallback != null && touchObject != null)
            {
                MouseUpCallback(touchObject);
            }
        }
        // Runs on the press frame and every later frame until a tween starts or the drag state is
        // cleared.
        if (isTouched && touchObject != null)
        {
            Vector3 position = TouchUtil.GetCurrentPlatformClickPosition(Camera.main) + offset;
            // The pointer position has z 0, so the fixed MoveObjectZ sets the layering depth
            // instead.
            position.z = MoveObjectZ;
            touchObject.transform.position = position;
            if (MoveObjectInject != null)
            {
                MoveObjectInject(touchObject, position);
            }
        }
    }

    private void CheckInTarget()
    {
        // A release with nothing picked only clears the held flag.
        if (touchObject == null)
        {
            isTouched = false;
            return;
        }
        if (isMoveing)
        {
            return;
        }
        if (isInTarget)
        {
            // CheckCorrect must be set once a target has been entered; it receives the dragged
            // object and the last target reported.
            if (CheckCorrect(touchObject, targetObject))
            {
                MoveToTarget();
            }
            else
            {
                MoveOrigin();
            }
        }
        else
        {
            MoveOrigin();
        }
    }

    /// <summary>
    /// 碰撞进入处理目标对象
    /// </summary>
    /// <param name="target"></param>
    private void CollisionTarget(bool leave, GameObject touch, GameObject target)
    {
        // Reports during a tween are dropped so a snap or return is not redirected midway.
        if (isMoveing)
        {
            return;
        }
        // Several draggers may share one channel; each only handles reports about its own dragged
        // object.
        if (touchObject != touch)
        {
            return;
        }
        // Kept on exit too, so targetObject names the last target touched.
        targetObject = target;
        if (!leave)
        {
            isInTarget = true;
        }
        else
        {
            isInTarget = false;
        }
        // Auto mode acts on every report, so leaving a target also sends the object back.
        if (AutoMoveToTarget)
        {
            CheckInTarget();
        }
    }
    /// <summary>
    /// 移动到目标
    /// </summary>
    private void MoveToTarget()
    {
        if (isMoveing)
        {
            return;
        }
        if (touchObject == null)
        {
            return;
        }
        // Destination order is the pointer position, then MoveTargetPosition, then the target's
        // own position; if none applies the object heads for the world origin.
        Vector3 targetPosition = Vector3.zero;
        float z = 0;
        if (IsMoveToTouchPosition)
        {
            targetPosition = TouchUtil.GetCurrentPlatformClickPosition(Camera.main);
            // The pointer position always has z 0, so the object's current depth is kept.
            z = touchObject.transform.position.z;
        }
        else if (MoveTargetPosition != null)
        {
            targetPosition = MoveTargetPosition(touchObject, targetObject);
            z = targetPosition.z;
        }
        else if (targetObject != null)
        {
            targetPosition = targetObject.gameObject.transform.position;
            z = targetPosition.z;
        }
        // Locked before any tween starts, so later presses and target reports are ignored until
        // the move ends.
        isMoveing = true;
        Vector3 moveTargetPosition = new Vector3(targetPosition.x, targetPosition.y, z);
        // Only this tween carries a tag, so its completion alone ends the snap; this component's
        // object receives the message.
        iTweenUtil.MoveTo(touchObject, gameObject, moveTargetPosition, MoveSpeed, 0, "MoveTarget");
        if (RotationTargetVector != null)
        {
            Vector3 rotationVal = RotationTargetVector(touchObject, targetObject);
            GameObject rotationObject = null;
            if (RotationTargetObject != null)
            {
                rotationObject = RotationTargetObject(touchObject, targetObject);
            }
            else
            {
                rotationObject = touchObject;
            }
            iTweenUtil.RotateTo(rotationObject, gameObject, rotationVal, RotateSpeed, 0);
        }
        if (ScaleTargetVector != null)
        {
            Vector3 scaleVal = ScaleTargetVector(touchObject, targetObject);
            GameObject scaleObject = null;
            if (ScaleTargetObject != null)
            {
                scaleObject = ScaleTargetObject(touchObject, targetObject);
            }
            else
            {
                scaleObject = touchObject;
            }
            iTweenUtil.ScaleTo(scaleObject, gameObject, scaleVal, ScaleSpeed, 0);
        }

        // Called as the tweens start, not when they end; MoveTargetCompleteCallback covers the
        // end.
        if (MoveTargetCallback != null)
        {
            MoveTargetCallback(touchObject, targetObject);
        }
    }
    /// <summary>
    /// 移动到原初原点
    /// </summary>
    private void MoveOrigin()
    {
        if (isMoveing)
        {
            return;
        }
        // No touched object means nothing is picked up; it is reset after each return or snap.
        if (touchObject == null)
        {
            return;
        }
        // Only x and y return to the origin; the current depth is kept unless MoveOriginInject
        // replaces the whole destination.
        Vector3 moveOriginPostion = new Vector3(originPosition.x, originPosition.y, touchObject.transform.position.z);
        isMoveing = true;
        if(MoveOriginInject != null)
        {
            moveOriginPostion = MoveOriginInject(touchObject, moveOriginPostion);
        }
        iTweenUtil.MoveTo(touchObject, gameObject, moveOriginPostion, MoveOriginSpeed, 0, "MoveOrigin");
    }



    /// <summary>
    /// itween完成回调
    /// </summary>
    /// <param name="parame"></param>
    private void iTweenOncomplete(string parame)
    {
        // Reached by name through the completion message iTweenUtil sends to this object; the tag
        // says which tween ended.
        if (parame == "MoveOrigin")
        {
            if (MoveOriginCompleteCallback != null)
            {
                MoveOriginCompleteCallback(touchObject);
            }
            // A copy is discarded once it is back, since the original never moved.
            if (IsCopy)
            {
                Destroy(touchObject);
            }
            // targetObject stays set; the next CollisionTarget report replaces it.
            originPosition = Vector3.zero;
            touchObject = null;
            isTouched = false;
            isInTarget = false;
        }
        else if (parame == "MoveTarget")
        {
            if (MoveTargetCompleteCallback != null)
            {
                MoveTargetCompleteCallback(touchObject, targetObject);
            }
            // A copy stays at the target and is no longer tracked.
            touchObject = null;
            isTouched = false;
            isInTarget = false;
        }
        else
        {
            // The untagged rotate and scale tweens keep the lock until the move tween ends.
            return;
        }
        // Released only after a tagged move tween, which reopens input in Update.
        isMoveing = false;
    }
}
