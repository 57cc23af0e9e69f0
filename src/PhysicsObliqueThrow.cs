/*
 * Flies one spawned coin and retires it. Start sends the coin along the iTween path named by the
 * collector's describe, linearly over one second. After one second it reports to the pool and
 * destroys itself; if it is coin_0, it first plays the collector's prepared sound. Update spins
 * the coin 5 degrees every frame.
 */
using System;
using UnityEngine;

public class PhysicsObliqueThrow : MonoBehaviour
{
    private readonly float gravity = -9.8f;//重力值
    private float velocity = 6.0f;//水平速度
    private readonly float angle = 45.0f;//斜上抛角度
    public GameObject Target_Object;//目标物体
    private Vector2 target_point;
    private float timer;
    private float cos;
    private float sin;
    //当前的高度值
    private float height { get { return transform.position.y; } }

    private Vector2 start_point;
    private System.Action<GameObject> collect;

    private void Start()
    {
        collect = ObliqueThrowPool.ProxyFace.CollectItem;

        //1.直接执行飞行
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", iTweenPath.GetPath(FindObjectOfType<GoldCollectAnimation>().describe),
            "time", 1,
            "loopType", "none",
            "easeType", "linear"));

        //每个金币的飞行都异步执行
        AsyncThread.AsyncEvent._instance.Create(() =>
        {
            // The collector is taken from the pool's parent, so the pool must sit as a child of
            // the GoldCollectAnimation object.
            var _play_clip = ObliqueThrowPool.ProxyFace.transform.parent.GetComponent<GoldCollectAnimation>();

            //触发播放
            if (int.Parse(gameObject.name.Replace("coin_", "")) == 0)
            {
                _play_clip.play_clip();
            }

            //1.信息发到上一级回收金币到金币池
            collect(gameObject);
            //金币彻底消失
            Destroy(gameObject);

        }, 1);
    }

    private void Update()
    {
        // The rotation is per frame, so the spin speed follows the frame rate.
        transform.Rotate(Vector3.forward * 5);
    }
}
