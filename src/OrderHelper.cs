/*
 * Static fields keep two ids and a scene name across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class OrderHelper {
    public static int ProductId;
    public static int ActiveId;
    public static string ReturnScene;
}
