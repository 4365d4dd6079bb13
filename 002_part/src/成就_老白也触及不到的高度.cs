/*
 * 成就判断 completes this achievement in 无尽梦魇 with no further check, and unlocks 机型 2 each time it
 * matches.
 */
using UnityEngine;
public class 成就_老白也触及不到的高度 : 成就基础
{
    public 成就_老白也触及不到的高度()
    {
        成就名 = 成就类.成就名称类型.老白也无法触及的高度;
        适用游戏模式 = new 游戏模式[] { 游戏模式.无尽梦魇 };
    }
    public void 成就判断()
    {
        foreach (游戏模式 模式 in 适用游戏模式)
        {
            if(游戏设置.游戏模式==模式)
            {
                成就系统.脚本.完成成就(成就名);
                成就效果();
            }
        }
    }
    public override void 成就效果()
    {
        机型参数类.解锁机型(2);
    }
}
