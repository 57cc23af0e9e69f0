/*
 * Once at start, sizes this object's RectTransform to a fixed size chosen by the screen's
 * width-to-height ratio, then removes the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class CanvasFixed : MonoBehaviour
{
    /// <summary>
    /// Ratios truncated to two decimals map to sizes that are all 768 high; a screen whose ratio
    /// matches no row keeps its size.
    /// </summary>
    readonly DeviceSpecs[] specs =
    {
        new DeviceSpecs { resolution = new Vector2(2.16f, 1), setToValue = new Vector2(1660, 768) },
        new DeviceSpecs { resolution = new Vector2(1.77f, 1), setToValue = new Vector2(1366, 768) },
        new DeviceSpecs { resolution = new Vector2(1.33f, 1), setToValue = new Vector2(1024, 768) },
        new DeviceSpecs { resolution = new Vector2(2.05f, 1), setToValue = new Vector2(1578, 768) },
        new DeviceSpecs { resolution = new Vector2(2f, 1), setToValue = new Vector2(1536, 768) },
        new DeviceSpecs { resolution = new Vector2(1.66f, 1), setToValue = new Vector2(1280, 768) }
    };

    private void Start()
    {
        Vector2 screenSize;

        screenSize = new Vector2(Screen.width, Screen.height);

        Debug.Log((screenSize.x / screenSize.y).ToString());
        // Truncates the ratio text to four characters, e.g. 1920x1080 gives 1.777778, then 1.77,
        // choosing 1366x768; an exact 2 stays as 2.
        string aspectText = (screenSize.x / screenSize.y).ToString().Length > 3 ? (screenSize.x / screenSize.y).ToString().Remove(4) : (screenSize.x / screenSize.y).ToString();
        Debug.Log(aspectText);
        SetResolution(float.Parse(aspectText));
    }

    void SetResolution(float value)
    {
        for (int i = 0; i < specs.Length; i++)
        {
            if (specs[i].resolution.x == value)
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = specs[i].setToValue;
            }
        }

        // Removing only this component keeps the canvas and its size.
        Destroy(gameObject.GetComponent<CanvasFixed>());
    }

    public class DeviceSpecs
    {
        public Vector2 resolution;
        public Vector2 setToValue;
    }
}
