/*
 * Turns a run of hits taken into damage immunity. Each 事件_受伤类 adds a point, up to 最大积分 × stack
 * count, and restarts the timer. Once the timer runs out, Update resets the points. Every 属性刷新频率
 * seconds, the points divided by 每提升一所需积分, capped at 最大免伤, are added to 伤害免疫.
 */
using UnityEngine;
using UnityEngine.UI;

public class 道具_M : 被动道具
{
    [SerializeField]
    private int 每提升一所需积分 = 5;    //每提升1%免疫所需积分
    [SerializeField]
    private int 最大积分 = 100;         //持续受到伤害时最大20%
    [SerializeField]
    private float 最大断开时间 = 5; //持续t秒可清空连击数
    [SerializeField]
    private int 最大免伤 = 30;

    private int 当前积分;

    private float 断开计时;

    private void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    private void Update()
    {
        if (断开计时 <= 0)
        {
            当前积分 = 0;
        }
        if (断开计时 > 0)
        {
            断开计时 -= Time.deltaTime;
        }
    }

    public void 事件(事件_受伤类 e)
    {
        if (当前积分 < 最大积分 * (int)道具数量)
        {
            当前积分++;
        }
        // Each hit restarts the window. Update clears the points once 断开计时 reaches zero.
        断开计时 = 最大断开时间;
    }

    private void 提升玩家属性()
    {
        // Integer division: with 每提升一所需积分 at 5, 37 points give 7.
        int 免伤 = 当前积分 / 每提升一所需积分;

        if (免伤 > 最大免伤)
        {
            免伤 = 最大免伤;
        }

        玩家状态.玩家属性加成.伤害免疫 += 免伤;
    }

    public void 刷新描述()
    {
        // With the defaults, one item gives 100 / 5 = 20. Two items give 40, which the cap lowers
        // to 30.
        int max = 最大积分 * (int)道具数量 / 每提升一所需积分;
        int 免伤 = 当前积分 / 每提升一所需积分;

        if (max > 最大免伤)
        {
            max = 最大免伤;
        }
        if(免伤 > 最大免伤)
        {
            免伤 = 最大免伤;
        }
        描述 = "  持续受到伤害提升伤害免疫,最大提升: <color=#FF0000>" + max + "%</color> (" + 最大积分 / 每提升一所需积分 + " * 道具数量)\n" +
            " ·当前提升伤害免疫: <color=#FF0000>" + 免伤 + "%</color> \n" +
            " ·当前被击数: " + 当前积分;
    }

}
