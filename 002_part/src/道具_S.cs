/*
 * Uses the same combo scheme as 道具_M, fed by 事件_攻击判定成功类. Each successful hit adds a point, up to
 * 最大积分 × stack count, and 最大断开时间 seconds without a hit resets the points. The points are turned
 * into an attack bonus every 属性刷新频率 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class 道具_S : 被动道具
{
    [SerializeField]
    private int 每提升一所需积分 = 50;    //每提升1%攻击力最多增加所需积分
    [SerializeField]
    private int 最大积分 = 10000;      //连击类道具最大提升攻击力10000/50 = 200%
    [SerializeField]
    private float 最大断开时间 = 1; //连击在断开后最大时间

    private int 当前积分;

    private float 断开计时;

    private void Start() {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    private void Update() {
        if(断开计时 <= 0) {
            当前积分 = 0;
        }
        if(断开计时 > 0) {
            断开计时 -= Time.deltaTime;
        }
    }

    public void 事件(事件_攻击判定成功类 e) {
        if(当前积分 < 最大积分 * (int)道具数量) {
            当前积分++;
        }
        断开计时 = 最大断开时间;
    }

    private void 提升玩家属性() {
        // Example: 730 points with the default 50 add 14, with no cap beyond the point limit.
        玩家状态.玩家属性加成.攻击力_加成_百分百 += 当前积分 / 每提升一所需积分;
    }

    public void 刷新描述() {
        描述 = "  持续对敌人造成伤害提升攻击力,最大提升: <color=#FF0000>" + 最大积分 * (int)道具数量 / 每提升一所需积分 + "%</color> (" + 最大积分 / 每提升一所需积分 + " * 道具数量)\n" +
            " ·当前提升攻击力: <color=#FF0000>" + 当前积分 / 每提升一所需积分 + "%</color> \n" +
            " ·当前连击数: " + 当前积分;
    }
}
