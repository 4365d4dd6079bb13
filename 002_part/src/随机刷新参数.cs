/*
 * Serializable inspector settings for enemies spawned at random positions and at fixed reference
 * points.
 */
using System;
using UnityEngine;


[Serializable]
public class 随机刷新参数
{
    public Transform 敌人;
    public float 刷新频率 = 10;
    public int 每波数量 = 1;
}

[Serializable]
public class 固定点刷新参数
{
    public Transform 敌人;
    public Transform 参考坐标;
    public int 波次 = 1;
    public float 刷新频率 = 10;
    public int 每波数量 = 1;
}
