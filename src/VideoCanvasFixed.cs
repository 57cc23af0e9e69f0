/*
 * Sizes this RectTransform for a landscape video once at Start, based on the main camera's aspect
 * ratio.
 */
using System.Collections.Generic;
using UnityEngine;

public class VideoCanvasFixed : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        FixedCanvas();

    }
    /// <summary>
    /// 适配视频屏幕
    /// 4:3  1.3333
    /// 16:9  1.7777
    /// 20:9  2.2222
    /// 
    /// 横版
    /// </summary>
    private void FixedCanvas()
    {
        float height = 768f;
        float widht = 1366f;
        // The aspect is cut to its first four characters, so 1.7777 becomes 1.77 and 16:9 counts
        // as wide.
        float aspect = float.Parse(Camera.main.aspect.ToString().Length > 4 ? Camera.main.aspect.ToString().Remove(4) : Camera.main.aspect.ToString());
        if (aspect >= 1.77f)//宽视屏
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(widht, height);
        }else{
            
            float mWid = height * Camera.main.aspect;
            // Narrower screens get a width of 768 times the aspect at a 1.77 ratio; 4:3 gives
            // about 1024 by 578.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(mWid,mWid / 1.77f);
        }
        
    }


}
