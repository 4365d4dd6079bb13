/*
 * Inspector spawn entry: enemy prefab, wave size, interval in seconds, minimum difficulty and
 * running cooldown.
 */
using UnityEngine;

/// <summary>
/// 区块内持续刷新的一组敌人：每隔刷新频率秒刷一波；须为引用类型，冷却时间在刷新组里原地递减
/// </summary>
[System.Serializable]
public class 区块敌人持续刷新刷新
{
    public Transform 敌人;
    public int 每波数量 = 1;
    public float 刷新频率 = 10;
    public int 最低出现难度 = 0;
    [HideInInspector]
    public float 冷却时间;
}
