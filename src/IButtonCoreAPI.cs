using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// What a tap button offers the scene's events and the lesson layouts, whatever way it finds the
/// tap (RayerCastButton.RayerButton with its own layer mask, implementButtonCilck.ButtonCore on
/// layer 5): show or hide an object, change the lockout between accepted taps, and add a listener
/// to the click event.
/// </summary>
public interface IButtonCoreAPI
{
    void SetGameObjectActiveTrue(GameObject obj);

    void SetGameObjectActiveFalse(GameObject obj);

    /// <summary>
    /// Seconds after an accepted tap during which further taps are ignored.
    /// </summary>
    void ChangeDelayTime(float time);

    /// <summary>
    /// Adds p to the event raised when the button is tapped.
    /// </summary>
    void addOnClickEventListener(UnityAction p);
}
