using UnityEngine;

public class ScreenFixedUtil
{
   /// <summary>
   /// Pushes the object outward by how far the screen's top-right corner, in world units, lies
   /// beyond camera position + (4.8, 3.6). With the camera at the origin and the corner at (6.4,
   /// 3.6), shift = (1.6, 0): x = 2 moves to 3.6 and x = -2 moves to -3.6. Coordinates of exactly 0
   /// count as negative. Each call shifts again from the current position.
   /// </summary>
   public static void Fixed(GameObject needFixedItem)
    {
        //摄像机是正交摄像机时，视口高度(orthographicSize)是视野一半，宽度 = orthographicSize *屏幕长宽比

        //得到摄像机默认设置的坐标设置
        //左下角和右上角的偏移量，摄像机主摄像机坐标+主摄像机视口方向一半距离
        Vector2 offset = new Vector2(4.8f, 3.6f) + (Vector2)Camera.main.transform.position;
        //得到左下角和右上角的坐标系统
        Vector2 screenCorner = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        //设置两个偏移量的相差距离
        Vector2 shift = new Vector2(screenCorner.x - offset.x, screenCorner.y - offset.y);
        Debug.Log(shift);
        //得到需要偏移量的对象
        
        Vector2 oldPos = needFixedItem.transform.position;

        //设置对象需要偏移量大小
        //判断对象坐标是在x正方向还是负方向偏移
        float x = oldPos.x > 0 ? shift.x + oldPos.x : -shift.x + oldPos.x;
        //判断对象坐标是在y正方向还是负方向偏移
        float y = oldPos.y > 0 ? shift.y + oldPos.y : -shift.y + oldPos.y;

        Vector2 pos = new Vector2(x, y);
        Debug.Log(pos);
        needFixedItem.transform.position = pos;
    }

    /// <summary>
    /// Same as above, but offset takes the place of the camera position.
    /// </summary>
    public static void Fixed(GameObject needFixedItem, Vector2 offset)
    {
        //摄像机是正交摄像机时，视口高度(orthographicSize)是视野一半，宽度 = orthographicSize *屏幕长宽比

        //得到摄像机默认设置的坐标设置
        //左下角和右上角的偏移量，摄像机主摄像机坐标+主摄像机视口方向一半距离
         offset = new Vector2(4.8f, 3.6f) + offset;
        //得到左下角和右上角的坐标系统
        Vector2 screenCorner = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        Debug.Log(screenCorner);
        //设置两个偏移量的相差距离
        Vector2 shift = new Vector2(screenCorner.x - offset.x, screenCorner.y - offset.y);
        Debug.Log(shift);
        //得到需要偏移量的对象

        Vector2 oldPos = needFixedItem.transform.position;

        //设置对象需要偏移量大小
        //判断对象坐标是在x正方向还是负方向偏移
        float x = oldPos.x > 0 ? shift.x + oldPos.x : -shift.x + oldPos.x;
        //判断对象坐标是在y正方向还是负方向偏移
        float y = oldPos.y > 0 ? shift.y + oldPos.y : -shift.y + oldPos.y;

        Vector2 pos = new Vector2(x, y);
        Debug.Log(pos);
        needFixedItem.transform.position = pos;
    }
}
