/*
 * 成就判断 completes this achievement in 无尽梦魇, 无尽模式 or 防御模式 and unlocks 机型 202 on every matching call,
 * even when already completed.
 */
using UnityEngine;

/// <summary>
/// 达成条件：无尽梦魇、无尽模式、防御模式
/// </summary>
public class 成就_冠军 : 成就基础
{
    public 成就_冠军()
    {
        成就名 = 成就类.成就名称类型.冠军;
        适用游戏模式 = new 游戏模式[] { 游戏模式.无尽梦魇, 游戏模式.无尽模式, 游戏模式.防御模式 };
    }
    public void 成就判断()
    {
        foreach (游戏模式 模式 in 适用游戏模式)
        {
            if (游戏设置.游戏模式 == 模式)
            {
                成就系统.脚本.完成成就(成就名);
                成就效果();
            }
        }
    }
    public override void 成就效果()
    {
        机型参数类.解锁机型(202);
    }
}
