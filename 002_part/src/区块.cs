/*
 * Converts world positions to chunk keys, gives a smooth wave height for a position, and registers
 * chunk objects found in the scene. 检测当前区块 uses 获取区块坐标 for the key. It then searches every
 * descendant of the scene object "区块", depth first, for one named after that key. A found chunk is
 * kept in 已解锁区块.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地图区块：区块坐标换算、波峰高度与已解锁区块的登记。
/// 区块坐标是按区块大小取整后的世界坐标，区块物体以其坐标字符串命名
/// </summary>
public static class 区块
{
    /// <summary>
    /// 已解锁的区块【区块坐标:区块物体】
    /// </summary>
    public static Dictionary<Vector2Int, Transform> 已解锁区块 = new Dictionary<Vector2Int, Transform>();

    /// <summary>
    /// 一个波峰起伏跨越的区块数
    /// </summary>
    const float 波长 = 4;

    /// <summary>
    /// 取离坐标最近的区块中心
    /// </summary>
    public static Vector2Int 获取区块坐标(Vector3 坐标)
    {
        int 大小 = 游戏设置.区块大小;
        // For example, with a size of 10, x 15 gives 1.5, which rounds away from zero to 2, so 20.
        // x -15 gives -20, and x 14 gives 10.
        int x = (int)System.Math.Round(坐标.x / 大小, System.MidpointRounding.AwayFromZero) * 大小;
        int y = (int)System.Math.Round(坐标.y / 大小, System.MidpointRounding.AwayFromZero) * 大小;
        return new Vector2Int(x, y);
    }

    /// <summary>
    /// 坐标处的波峰高度（0~1），相邻区块平滑变化
    /// </summary>
    public static float 计算波峰(Vector3 坐标)
    {
        // Dividing by size × 4 makes the noise change smoothly over about four chunks.
        return Mathf.PerlinNoise(坐标.x / (游戏设置.区块大小 * 波长), 坐标.y / (游戏设置.区块大小 * 波长));
    }

    /// <summary>
    /// 登记坐标所在的区块：在场景的"区块"下找以区块坐标命名的物体
    /// </summary>
    public static void 检测当前区块(Vector3 坐标)
    {
        Vector2Int 区块坐标 = 获取区块坐标(坐标);
        // A registered Transform that was destroyed tests false, so its chunk is searched for
        // again.
        if (已解锁区块.ContainsKey(区块坐标) && 已解锁区块[区块坐标])
        {
            return;
        }
        GameObject 区块组 = GameObject.Find("区块");
        if (!区块组)
        {
            return;
        }
        // The name must equal Vector2Int.ToString of the key, for example "(20, 10)".
        Transform 物体 = 查找(区块组.transform, 区块坐标.ToString());
        // If nothing is found, nothing is registered and the next call searches again.
        if (物体)
        {
            已解锁区块[区块坐标] = 物体;
        }
    }

    static Transform 查找(Transform 父级, string 名称)
    {
        for (int i = 0; i < 父级.childCount; i++)
        {
            Transform 子级 = 父级.GetChild(i);
            if (子级.name == 名称)
            {
                return 子级;
            }
            // Searches depth first, so the first match in child order wins.
            Transform 结果 = 查找(子级, 名称);
            if (结果)
            {
                return 结果;
            }
        }
        return null;
    }
}
