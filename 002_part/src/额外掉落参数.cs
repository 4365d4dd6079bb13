/*
 * Extra drop entry with an item ID, a count, and a chance the inspector limits to 0 to 1.
 */
using UnityEngine;

[System.Serializable]
public struct 额外掉落参数
{
    public int 物品ID;
    public int 数量;
    [Range(0, 1)]
    public float 掉落概率;
}
