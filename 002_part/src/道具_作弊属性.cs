/*
 * Every 属性刷新频率 seconds, adds large bonuses to 玩家属性加成, four of them scaled by stack count, and adds
 * 100000 to 材料.
 */
using UnityEngine;
using UnityEngine.UI;

public class 道具_作弊属性 : 被动道具 {

    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    private void 提升玩家属性() {
        玩家状态.玩家属性加成.移动速度_加成_百分百 += 100 * 道具数量;
        玩家状态.玩家属性加成.生命_加成_固定 += 200 * 道具数量;
        玩家状态.玩家属性加成.护盾_加成_固定 += 200 * 道具数量;
        玩家状态.玩家属性加成.攻击力_加成_百分百 += 100 *道具数量;
        玩家状态.玩家属性加成.护盾回复_固定 += 50;
        玩家状态.材料 += 100000;
    }

    public void 刷新描述()
    {
        描述 = "作弊模式";
    }
    
}
