/*
 * Exposes the most recently awakened instance and its clips through a static property, cleared
 * when that instance is destroyed.
 */
using UnityEngine;
using DragonBonesDORSAVIK;

public class EnterClipManager : MonoBehaviour
{
    public AudioClip[] clips = new AudioClip[1];

    public static EnterClipManager ProxyFace { get; private set; }

    void Awake()
    {
        ProxyFace = this;
    }

    void OnDestroy()
    {
        if (ProxyFace == this)
            ProxyFace = null;
    }
}
