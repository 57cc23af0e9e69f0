/*
 * Hands Destroy to Loom.QueueOnMainThread. The null check, which also catches already-destroyed
 * Unity objects, runs only when the queued callback executes.
 */
using System;
using UnityEngine;

public class ObjectHelper
{
    public static void DesotryObject(UnityEngine.Object obj)
    {
        Loom.QueueOnMainThread(() =>
        {
            if (obj != null)
            {
                UnityEngine.Object.Destroy(obj);
            }

        });
    }
}
