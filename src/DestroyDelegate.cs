/*
 * One scene object named DestroyDelegateComponent carries a callback chain that runs when it is
 * destroyed. CreateDelegate appends to that chain, first creating the object if none exists, and
 * CleanDelegate empties it.
 */
using System;
using UnityEngine.Events;
using UnityEngine;

public class DestroyDelegateComponent:MonoBehaviour
{
	public Action callback;

	void OnDestroy()
	{
		if(callback!=null)
			callback ();
		// Cleared after running, so each registered callback fires at most once.
		callback = null;
	}
}

public class DestroyDelegate 
{
	public static void CreateDelegate(Action sender)
	{
		if (!UnityEngine.Object.FindObjectOfType<DestroyDelegateComponent> ()) {
			GameObject g = new GameObject ("DestroyDelegateComponent", typeof(DestroyDelegateComponent));
			g.GetComponent<DestroyDelegateComponent> ().callback += sender;
		} else
		{
			GameObject.Find ("DestroyDelegateComponent").GetComponent<DestroyDelegateComponent> ().callback += sender;
		}
	}

	public static void CleanDelegate()
	{
		if (UnityEngine.Object.FindObjectOfType<DestroyDelegateComponent> ()) {
			GameObject.Find ("DestroyDelegateComponent").GetComponent<DestroyDelegateComponent> ().callback = null;
		}
	}
}
