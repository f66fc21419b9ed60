/*
 * Small static helpers: a post-incrementing integer seed counter, an inclusive random integer
 * range, and parsing a delimited string into ints.
 */
using System;
using UnityEngine;
using ValsaTor;

//封装数学计算方法
public static class MathTools {
    //种子
    public static int Seed
    {
        get
        {
            return seed++;
        }
    }
    static int seed = 1;

    //随机
    public static int Random(int min, int max)
    {
        // Unity's int Range excludes max, so the +1 makes Random(1, 3) return 1, 2 or 3.
        return UnityEngine.Random.Range(min, max + 1);
    }

    public static int[] ToIntArray(this string s, char c) {
        string[] parts = s.Split(c);
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++) {
            values[i] = int.Parse(parts[i]);
        }
        return values;
    }
}
