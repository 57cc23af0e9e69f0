/*
 * Spotlights one object by changing shaders. SpotWhat moves the target and its direct children to
 * layer 2 for the time of the call. It places and configures the spotlight, then switches every
 * other renderer to Sprites/Diffuse so that the light affects them. Finally it restores the saved
 * layers. ReBake turns the light off and sets every renderer back to Sprites/Default.
 * NotUseAndCollect does that and then destroys this object.
 */
using UnityEngine;

public class ShadowBake : MonoBehaviour
{
    public static ShadowBake _instance { get; private set; }
    public Material _m;
    public Light _light;
    public Texture[] cookie;

    public enum ShadowBakeLigthType
    {
        circle,
        oval,
        rectangle,
        rectangle2,
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 聚光灯相机选择物?
    /// 需要灯源位置根据角色位置决定----------------------------------------------
    /// </summary>
    public Light SpotWhat(GameObject target, ShadowBakeLigthType ligthType,float angle, float range = 10f)
    {
        // Layer 2 is Unity's built-in Ignore Raycast layer, used here only to mark what to
        // exclude. Grandchildren are not moved, so they get the lit shader.
        int layer = target.layer;
        target.layer = 2;

        int[] childLayers = new int[target.transform.childCount];
        for (int i = 0; i < target.transform.childCount; i++)
        {
            childLayers[i] = target.transform.GetChild(i).gameObject.layer;
            target.transform.GetChild(i).gameObject.layer = 2;
        }

        _light.gameObject.SetActive(true);
        _light.spotAngle = angle;
        _light.range = range;
        // The enum value indexes cookie, from circle = 0 to rectangle2 = 3, so the array needs
        // four textures.
        _light.cookie = cookie[(int)ligthType];
        // The light centres on the target in x and y and keeps its own z.
        _light.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, _light.transform.position.z);

        //所有除透明层的物体全部计算光线
        foreach (Renderer item in FindObjectsOfType<Renderer>())
        {
            if (item.gameObject.layer != 2)
            {
                // Reading .material gives each renderer its own material instance before the
                // shader is swapped.
                item.material.shader = Shader.Find("Sprites/Diffuse");
            }
        }

        // The original layers are restored from the saved values once the shader pass is done.
        target.layer = layer;

        for (int i = 0; i < target.transform.childCount; i++)
        {
            target.transform.GetChild(i).gameObject.layer = childLayers[i];
        }

        return _light;
    }

    /// <summary>
    /// 重置光照效果
    /// </summary>
    public void ReBake()
    {
        _light.gameObject.SetActive(false);

        foreach (Renderer item in FindObjectsOfType<Renderer>())
        {
            //重置该层物体的计算逻辑
            item.material.shader = Shader.Find("Sprites/Default");
        }
    }
    /// <summary>
    /// 结束
    /// </summary>
    public void NotUseAndCollect()
    {
        ReBake();
        Destroy(gameObject);
    }
}
