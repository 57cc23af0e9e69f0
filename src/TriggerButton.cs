/*
 * Wraps a scene GameObject so that it carries a TriggerButtonComponent, adding one when it is
 * missing, and exposes that component's click event, colours, flags and touch interval through
 * forwarding properties. Both constructors mark failure by leaving Name empty and gameObject null,
 * and the listener methods then do nothing. Listeners go to the component's ClickEvent, or to
 * tempEvent when there is none; a newly added component receives tempEvent as its ClickEvent. The
 * properties look the component up on every access and cache nothing.
 */
using System;
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 3d Component Button
/// </summary>
public class TriggerButton {

    public string Name
    {
        get; private set;
    }

    public GameObject gameObject
    {
        get;private set;
    }

	/// <summary>
	/// Read fresh each time, so it follows any ClickEvent the component is given later.
	/// </summary>
	UnityEvent _event
    {
        get{ return gameObject.GetComponent<TriggerButtonComponent>().ClickEvent; }
    }

    /// <summary>
    /// Handed to a newly added component as its ClickEvent and then set to null. It stays here only
    /// when the object already had a component.
    /// </summary>
    UnityEvent tempEvent =new UnityEvent ();

    /// <summary>
    /// 让一个对象拥有3dButton 按钮功能
    /// </summary>
    /// <param name="existGameObjectName"></param>
    /// <param name="RayCasterType"></param>
    public TriggerButton(string existGameObjectName,TriggerButtonComponent.ColliderType RayCasterType = TriggerButtonComponent.ColliderType._Collider)
    {
        this.Name = existGameObjectName;

        // GameObject.Find only finds active objects, so an inactive one counts as missing here.
        if (!GameObject.Find(Name))
        {
            Debug.Log("not have this gameobject");
            Name = "";
            return;
        }

        this.gameObject = GameObject.Find(Name);

        // An existing component keeps its own RayCasterType and ClickEvent; the argument is
        // applied only when the component is added.
        if (!this.gameObject.GetComponent<TriggerButtonComponent>())
        {
            TriggerButtonComponent button = this.gameObject.AddComponent<TriggerButtonComponent>();
            button.RayCasterType = RayCasterType;
            button.ClickEvent = tempEvent;
            tempEvent = null;
        }
    }
    /// <summary>
    /// 让一个对象拥有3dButton 按钮功能
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="RayCasterType"></param>
    public TriggerButton(GameObject gameObject,TriggerButtonComponent.ColliderType RayCasterType = TriggerButtonComponent.ColliderType._Collider)
    {
        // Unity's bool test treats a destroyed object like null, so a destroyed object also takes
        // this branch.
        if (!gameObject)
        {
            Debug.Log("not have this gameobject");
            Name = "";
            return;
        }

        this.Name = gameObject.name;

        this.gameObject = gameObject;

        if (!this.gameObject.GetComponent<TriggerButtonComponent>())
        {
            TriggerButtonComponent button = this.gameObject.AddComponent<TriggerButtonComponent>();
            button.RayCasterType = RayCasterType;
#region -- Debug
            button.ClickEvent = tempEvent;
            tempEvent = null;
            #endregion
        }
    }

	/// <summary>
	/// 设置点击事件的static 函数（可以在编辑器操作）
	/// </summary>
	public void AddStaticClickListener(Action sender)
	{
		if(Name == "")
			return;

		if(_event==null)
		{
			
			// RemoveAllListeners removes only listeners added from script. Persistent ones set in
			// the editor stay, so the given action runs alongside them.
			tempEvent.RemoveAllListeners ();

			tempEvent.AddListener (() => {
				sender ();
			});

		}else
		{
			_event.RemoveAllListeners ();

			_event.AddListener (() => {
				sender ();
			});
		}
	}

	/// <summary>
	/// 在CSharp 脚本中动态添加点击事件
	/// </summary>
	/// <param name="sender">函数对象</param>
	public void AddClickListener(Action sender)
	{
		if(Name == "")
			return;

		if(_event==null)
		{

			// Earlier listeners are kept, and each call wraps sender in a new lambda, so adding
			// the same action twice makes it run twice per click.
			tempEvent.AddListener (() => {
				sender ();
			});

		}else
		{
			_event.AddListener (() => {
				sender ();
			});
		}
	}

    /// <summary>
    /// 清除所有事件的监听
    /// </summary>
    public void RemoveAllClickListener()
    {
        if (Name == "")
            return;

        // Listeners held in tempEvent are not touched here.
        if (_event == null)
            return;

        _event.RemoveAllListeners();

    }
    /// <summary>
    /// button 的 颜色状态和特效 的设置
    /// </summary>
    #region

    public Color normalColor
    {
        get
        {
            return gameObject.GetComponent<TriggerButtonComponent>().normalColor;
        }set
        {
            gameObject.GetComponent<TriggerButtonComponent>().normalColor = value;
        }
    }
    public Color enterColor
    {
        get
        {
            return gameObject.GetComponent<TriggerButtonComponent>().enterColor;
        }
        set
        {
            gameObject.GetComponent<TriggerButtonComponent>().enterColor = value;
        }
    }
    public Color pressdownColor
    {
        get
        {
            return gameObject.GetComponent<TriggerButtonComponent>().pressdownColor;
        }
        set
        {
            gameObject.GetComponent<TriggerButtonComponent>().pressdownColor = value;
        }
    }
    public Color disableColor
    {
        get
        {
            return gameObject.GetComponent<TriggerButtonComponent>().disableColor;
        }
        set
        {
            gameObject.GetComponent<TriggerButtonComponent>().disableColor = value;
        }
    }

    public bool scaleAnim
    {
        get { return gameObject.GetComponent<TriggerButtonComponent>().scaleAnim; }
        set { gameObject.GetComponent<TriggerButtonComponent>().scaleAnim = value; }
    }

    public bool feedback
    {
        get { return gameObject.GetComponent<TriggerButtonComponent>().feedback; }
        set { gameObject.GetComponent<TriggerButtonComponent>().feedback = value; }
    }

    public bool Interactable
    {
        get { return gameObject.GetComponent<TriggerButtonComponent>().Interactable; }
        set { gameObject.GetComponent<TriggerButtonComponent>().Interactable = value; }
    }

	/// <summary>
	/// 触控间隔，单位 times*deltaTime
	/// </summary>
	public float touch_interal
	{
		get{ return gameObject.GetComponent<TriggerButtonComponent>().touch_interal;}
		set{ gameObject.GetComponent<TriggerButtonComponent>().touch_interal = value; }
	}

    #endregion

    /// <summary>
    /// 点击穿透动态修复 , 当true，物体响应点击事件，但不影响UI消息流，反之为false
    /// </summary>
    public bool IgnoreUI
    {
        get{ return gameObject.GetComponent<TriggerButtonComponent>().IgnoreUI; }
        // The flag is stored first, then every raycaster listed in blockGraphic is updated to
        // match.
        set { gameObject.GetComponent<TriggerButtonComponent>().IgnoreUI = value; FixGraphic(value); }
    }

    /// <summary>
    /// BlockingObjects.All lets both 2D and 3D physics objects in front of a canvas block that
    /// raycaster's hits, while None lets no physics object block them.
    /// </summary>
    void FixGraphic(bool value)
    {
        if (value)
        {
            foreach (GraphicRaycaster v in this.gameObject.GetComponent<TriggerButtonComponent>().blockGraphic)
            {
                v.blockingObjects = GraphicRaycaster.BlockingObjects.All;
            }
        }else
        {
            foreach (GraphicRaycaster v in this.gameObject.GetComponent<TriggerButtonComponent>().blockGraphic)
            {
                v.blockingObjects = GraphicRaycaster.BlockingObjects.None;
            }
        }
    }
}
