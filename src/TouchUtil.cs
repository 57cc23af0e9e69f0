/*
 * Converts the current mouse or first touch position to world space with z set to 0.
 */
using ILRuntime.Runtime;
using UnityEngine;

public class TouchUtil
{
    public static Vector3 GetCurrentPlatformClickPosition(Camera camera)
    {
        Vector3 position = Vector3.zero;
        if (Application.isMobilePlatform)
        {
            // With no touch on mobile, the screen origin (0,0) is converted instead.
            if (Input.touchCount != 0)
            {
                position = Input.GetTouch(0).position;
            }
        }
        else
        {
            position = Input.mousePosition;
        }
        position = camera.ScreenToWorldPoint(position);
        position.z = 0;
        return position;
    }
}
