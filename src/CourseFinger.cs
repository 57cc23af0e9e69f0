using UnityEngine;
using DragonBones;

public class CourseFinger : MonoBehaviour
{
    public UnityArmatureComponent anim;
    /// Our reference for this singleton class.
    public static CourseFinger ProxyFace { get; private set; }

    // Use this for initialization
    void Awake()
    {
        // The last CourseFinger to Awake becomes ProxyFace; OnDestroy clears it.
        ProxyFace = this;
    }

    // OnDestroy is called once when the object that this component is attached to is destroyed.
    // Check https://docs.unity3d.com/Manual/ExecutionOrder.html for more information
    void OnDestroy()
    {
        ProxyFace = null;
    }

    // Use this for initialization
    void Start()
    {
        anim.gameObject.SetActive(false);
    }

    public void ShowFinger(Vector3 pos)
    {
        anim.gameObject.SetActive(true);
        // Moves the hint 0.2 units left of the target.
        transform.position = new Vector3(pos.x - 0.2f, pos.y, pos.z); ;

        AsyncThread.AsyncEvent._instance.Create(() =>
        {
            LoopPlay();
        }, 0.02f);
    }

    public void Dispose()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// The null checks cover the object being destroyed between the scheduled calls. Plays "1"
    /// once, then loops "2".
    /// </summary>
    private void LoopPlay()
    {
        if (anim == null) { return; }

        anim.animation.Play("1", 1);

        AsyncThread.AsyncEvent._instance.Create(() =>
        {
            if (anim == null) { return; }
            anim.animation.Play("2", 0);

        }, anim.animation.GetState("1")._duration);
    }  
}
