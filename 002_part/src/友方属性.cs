/*
 * Adds energy and weapon slots to the enemy stats for friendly vehicles. Every 属性刷新频率 seconds,
 * 刷新属性 turns the bonuses gathered in 加成 into 最大能量, 能量生成 and 攻击速度, then starts a fresh 加成. Once a
 * second, 自动回复 adds 能量生成 to 能量, up to 最大能量.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 友方属性：友方载具的生命、能量与武器槽；加成按属性刷新频率结算，死亡时发出"友方死亡"
/// </summary>
public class 友方属性 : 敌人属性
{
    public int 最大能量 = 100;
    public int 能量 = 100;
    public int 能量生成 = 10;
    public float 攻击速度 = 1;
    public List<Transform> 武器槽 = new List<Transform>();
    public 属性加成类 加成;

    [SerializeField]
    private int 基础最大能量 = 100;
    [SerializeField]
    private int 基础能量生成 = 10;

    protected override void Awake()
    {
        base.Awake();
        // Created in Awake, so 加成 exists before Start schedules the first refresh.
        加成 = 新加成();
    }

    protected override void Start()
    {
        base.Start();
        InvokeRepeating("刷新属性", 游戏设置.属性刷新频率, 游戏设置.属性刷新频率);
        InvokeRepeating("自动回复", 1, 1);
    }

    属性加成类 新加成()
    {
        return new 属性加成类(最大生命, 0, 移速, 1, 基础最大能量, 基础能量生成);
    }

    /// <summary>
    /// 结算本周期的加成后换一份新的，与玩家的刷新属性相同
    /// </summary>
    void 刷新属性()
    {
        // Example: base 100, fixed 20, 百分百 50 and 总百分百 10 give 120 × 1.5 × 1.1 = 198.
        最大能量 = (int)((加成.最大能量_基础 + 加成.最大能量_固定值) * (1 + 加成.最大能量_百分百 * 0.01f) * (1 + 加成.最大能量_总百分百 * 0.01f));
        能量生成 = (int)((加成.能量生成_基础 + 加成.能量生成_固定值) * (1 + 加成.能量生成_百分百 * 0.01f) * (1 + 加成.能量生成_总百分百 * 0.01f));
        // Negative bonuses can push generation below zero, which is clamped here so energy never
        // drains.
        if (能量生成 < 0)
        {
            能量生成 = 0;
        }
        攻击速度 = (1f + 加成.攻速_百分百 / 100f) * (1 + 加成.攻速_总百分百 / 100f);
        加成 = 新加成();
    }

    void 自动回复()
    {
        能量 += 能量生成;
        if (能量 > 最大能量)
        {
            能量 = 最大能量;
        }
    }

    protected override void 死亡(伤害参数类 参数)
    {
        // Does not call the base 死亡; it sets the death state itself and then sends "友方死亡" before
        // being destroyed.
        已死亡 = true;
        生命 = 0;
        SendMessage("友方死亡", SendMessageOptions.DontRequireReceiver);
        销毁();
    }
}
