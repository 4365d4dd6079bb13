/*
 * 成就判断 completes this achievement only in 无尽梦魇 with loaded 机型 101, and unlocks 机型 102 on every
 * such call, even when already completed.
 */
using UnityEngine;

/// <summary>
/// 达成条件：无尽模式梦魇使用红色雨燕到达20000米
/// </summary>
public class 成就_奔跑吧风暴雨燕 : 成就基础
{
    public 成就_奔跑吧风暴雨燕()
    {
        成就名 = 成就类.成就名称类型.成就_奔跑吧风暴雨燕;
        适用游戏模式 = new 游戏模式[] { 游戏模式.无尽梦魇 };
    }
    public void 成就判断()
    {
        foreach (游戏模式 模式 in 适用游戏模式)
        {
            if (游戏设置.游戏模式 == 模式&&加载机型.加载机型ID==101)
            {
                成就系统.脚本.完成成就(成就名);
                成就效果();
            }
        }
    }
    public override void 成就效果()
    {
        机型参数类.解锁机型(102);
    }
}
