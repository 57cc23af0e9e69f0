/*
 * Produces a shuffled array holding each integer from 1 to Number exactly once.
 */
using System;
using UnityEngine;

public class DataHelper
{
    public static int[] GetRandomArray(int Number)
    {
        int[] numbers = new int[Number];
        for (int i = 0; i < Number; i++)
        {
            numbers.SetValue(i + 1, i);
        }
        for (int i = Number - 1; i >= 0; i--)
        {
            // Integer Range excludes i + 1, so index lies in 0..i.
            int index = UnityEngine.Random.Range(0, i + 1);
            int temp = (int)numbers.GetValue(index);
            numbers.SetValue(numbers.GetValue(i), index);
            numbers.SetValue(temp, i);
        }
        return numbers;
    }
}
