/*
 * Scales speed, acceleration and top speed by 1 + difficulty/10, using integer division.
 */
using UnityEngine;

public class 子弹_光弹_等级提升 : 子弹飞行
{
    void Start()
    {
        速度 *= (1 + ((int)玩家状态.困难等级) / 10);
        加速度 *= (1 + ((int)玩家状态.困难等级) / 10);
        最大速度 *= (1 + ((int)玩家状态.困难等级) / 10);

    }
}
