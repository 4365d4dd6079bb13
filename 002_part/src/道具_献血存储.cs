/*
 * Adds up damage dealt. Past 1000 it heals whole thousands times items and keeps the rest: 2500
 * with 2 items heals 4 and leaves 500.
 */
using UnityEngine;

public class 道具_献血存储 : 被动道具
{
    
    float 血量存储;
    void Start()
    {
        初始化();
    }

    public void 初始化()
    {
        
    }

    public void 事件(事件_攻击判定成功类 e)
    {
        血量存储 += e.参数.伤害;
        if (血量存储 > 1000)
        {
            玩家状态.回复_生命((int)(血量存储 / 1000)* (int)道具数量);
            血量存储 %= 1000;
        }
    }

    public void 刷新描述()
    {
        描述 = "  攻击敌人时造成伤害累积 每1'000 回复 <color=#FF0000>" + (1 * (int)道具数量) + "</color>(1*数量) 的生命值 \n ";
    }
}
