/*
 * Applies the same ratio-to-size table as CanvasFixed to a canvas passed in, on demand and as
 * often as called, instead of from a component on the canvas.
 */
using System.Collections.Generic;
using UnityEngine;

public class CanvasFixedUtil
{
    /// <summary>
    /// Created on the first call only to hold the table; nothing else lives in it.
    /// </summary>
    private static CanvasFixedUtil instance;

    readonly CanvasFixed.DeviceSpecs[] specs =
    {
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(2.16f, 1), setToValue = new Vector2(1660, 768) },
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(1.77f, 1), setToValue = new Vector2(1366, 768) },
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(1.33f, 1), setToValue = new Vector2(1024, 768) },
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(2.05f, 1), setToValue = new Vector2(1578, 768) },
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(2f, 1), setToValue = new Vector2(1536, 768) },
        new CanvasFixed.DeviceSpecs { resolution = new Vector2(1.66f, 1), setToValue = new Vector2(1280, 768) }
    };

    public static void SetResolution(GameObject canvas)
    {
        if (instance == null)
        {
            instance = new CanvasFixedUtil();
        }

        Vector2 screenSize;

        screenSize = new Vector2(Screen.width, Screen.height);

        // Same truncation as CanvasFixed: 2048x1536 gives 1.333333, then 1.33, and the canvas
        // becomes 1024x768; a ratio like 1.5 matches nothing and is left alone.
        string aspectText = (screenSize.x / screenSize.y).ToString().Length > 3 ? (screenSize.x / screenSize.y).ToString().Remove(4) : (screenSize.x / screenSize.y).ToString();
        Debug.Log(aspectText);
        for (int i = 0; i < instance.specs.Length; i++)
        {
            if (instance.specs[i].resolution.x == float.Parse(aspectText))
            {
                canvas.GetComponent<RectTransform>().sizeDelta = instance.specs[i].setToValue;
            }
        }
    }

}
