/*
 * Defines a timed attack-speed buff. 使用技能 only sets 时间. 技能效果 runs every 属性刷新频率 from Start. While
 * 时间 is above 0 it subtracts one tick, adds 攻速提升 × 100 (50) to 攻速_百分百 and shows the effect.
 * Otherwise it hides the effect. For example, a 10 s duration with 0.5 s ticks gives 20 ticks.
 */
using UnityEngine;

public class 机型_飞碟 : 技能基础
{
    [SerializeField] private float 攻速提升=0.5f;
    [SerializeField] private float 技能持续时间 = 10;
    [SerializeField] private int 技能消耗 = 500;
    [SerializeField] private GameObject 技能特效;
    [SerializeField] private GameObject 一次性技能特效;
    [SerializeField] private float 冷却时间 = 20;
    private Transform player;
    private float 时间=0;
    void Start()
    {
        player = 玩家状态.Player;
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 冷却时间, 技能消耗);
        InvokeRepeating("技能效果", 0, 游戏设置.属性刷新频率);
    }

    void 技能效果()
    {
        if (时间 > 0)
        {
            时间 -= 游戏设置.属性刷新频率;
            玩家状态.玩家属性加成.攻速_百分百 += (int)(攻速提升 * 100);
            技能特效.SetActive(true);
        }
        else
        {
            技能特效.SetActive(false);
        }
    }

    public override void 使用技能()
    {
        时间 = 技能持续时间;
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
}
