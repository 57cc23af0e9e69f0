/*
 * Tracks the coins in one collect effect and reports when the last one is gone. AddCoin caps the
 * count at 4 and keeps one list entry per coin. It spawns each coin at the collector's start
 * position, staggered in time. Each coin's PhysicsObliqueThrow calls CollectItem when its flight
 * ends. Once the list is empty, the end handler registered through BindEndEvent runs after 0.3
 * seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObliqueThrowPool : MonoBehaviour
{
    public static ObliqueThrowPool ProxyFace { get; private set; }
    public Queue<int> wait_clip = new Queue<int>();

    //本质是个容器
    private List<GameObject> pool_list;

    //超时结束方法
    private Action end;

    // Use this for initialization
    void Awake()
    {
        ProxyFace = this;
    }

    // Use this for initialization
    void Start()
    {
        pool_list = new List<GameObject>();
    }

    /// <summary>
    /// 绑定超时监控方法
    /// </summary>
    /// <param name="sender"></param>
    public void BindEndEvent(Action sender)
    {
        end = sender;
    }

    /// <summary>
    /// 往池子内加入金币
    /// </summary>
    /// <param name="count"></param>
    public void AddCoin(int _count)
    {
        int count = _count;
        //>4的话都算4
        if (_count > 4)
        {
            count = 4;
        }

        // Spawns are 11 × 0.02 = 0.22 seconds apart; three coins appear at 0, 0.22 and 0.44
        // seconds.
        for (int i = 0; i < count; i++)
        {
            pool_list.Add(CreateCoin(i));
            // A copy per iteration gives each delayed lambda its own index instead of the shared
            // loop variable.
            int index = i;
            GameObject coinPrefab = pool_list[index];

            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                GameObject coin = Instantiate(coinPrefab);
                // PhysicsObliqueThrow parses this name, and only "coin_0" plays the sound.
                coin.name = "coin_" + index;
                coin.transform.position = FindObjectOfType<GoldCollectAnimation>().coin_start_position;

            }, i * 11 * 0.02f);
        }

        Debug.Log("当前pool池有: " + pool_list.Count);
    }

    //收集池子内的金币
    public void CollectItem(GameObject g)
    {
        // The first entry is removed whatever g is, because the entries only serve as a count.
        pool_list.RemoveAt(0);
        Debug.Log(pool_list.Count);

        //当金币池容器内存销毁结束后，触发end方法
        if (pool_list.Count == 0 && end != null)
        {
            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                end();
            }, 0.3f);
        }
    }

    private GameObject CreateCoin(int id)
    {
        GameObject g = Resources.Load<GameObject>("Prefabs/HappyTown/coin");
        // Resources.Load returns the same prefab asset each time, so this renames the shared
        // asset; spawned coins get their own names after Instantiate.
        g.name = "coin_" + id;
        return g;
    }

    void OnDestroy()
    {
        ProxyFace = null;
    }
}
