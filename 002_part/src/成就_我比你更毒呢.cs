/*
 * Given an enemy-death event, completes this achievement and unlocks 机型 501 when the mode is 无尽梦魇
 * and the killing damage type is 毒素.
 */
using UnityEngine;

/// <summary>
/// 达成条件：无尽梦魇使用毒素杀死一个敌人
/// </summary>
public class 成就_我比你更毒呢 : 成就基础
{
    public 成就_我比你更毒呢()
    {
        成就名 = 成就类.成就名称类型.我比你更毒呢;
        适用游戏模式 = new 游戏模式[] { 游戏模式.无尽梦魇 };
    }
    public void 成就判断(事件_敌人死亡类 事件)
    {
        foreach (游戏模式 模式 in 适用游戏模式)
        {
            if (游戏设置.游戏模式 == 模式&&事件.伤害参数.类型==伤害参数类型.毒素)
            {
                成就系统.脚本.完成成就(成就名);
                成就效果();
            }
        }
    }
    public override void 成就效果()
    {
        机型参数类.解锁机型(501);
    }
}
