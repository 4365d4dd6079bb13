/*
 * Random helpers built on UnityEngine.Random: a weighted index pick and a random unit direction.
 */
using UnityEngine;

/// <summary>
/// 游戏内的随机工具（与 Protocol.工具 不同）
/// </summary>
public static class 工具
{
    /// <summary>
    /// 按权重随机取一个下标；权重全为 0 时返回 -1
    /// </summary>
    public static int 计算概率(int[] 权重)
    {
        int 总和 = 0;
        foreach (int 值 in 权重)
        {
            // Negative weights are ignored, the same as zero weights.
            if (值 > 0)
            {
                总和 += 值;
            }
        }
        if (总和 <= 0)
        {
            return -1;
        }
        // The int overload excludes the maximum, so 随机 falls in [0, 总和). For weights {3, 0, 2},
        // values 0 to 2 return 0 and values 3 to 4 return 2.
        int 随机 = Random.Range(0, 总和);
        for (int i = 0; i < 权重.Length; i++)
        {
            if (权重[i] <= 0)
            {
                continue;
            }
            if (随机 < 权重[i])
            {
                return i;
            }
            随机 -= 权重[i];
        }
        return -1;
    }

    /// <summary>
    /// XY 平面上的随机单位方向
    /// </summary>
    public static Vector3 随机方向()
    {
        double 角度 = Random.Range(0, 360f) * System.Math.PI / 180;
        return new Vector3((float)System.Math.Cos(角度), (float)System.Math.Sin(角度), 0);
    }
}
