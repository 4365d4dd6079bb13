/*
 * On each attribute refresh tick it adds bonuses scaled by item count: 4% move speed, 10 fixed
 * life and 5% attack per item. InvokeRepeating calls by method name, so renaming 提升玩家属性 stops it.
 */
using UnityEngine;

public class 道具_强化 : 被动道具//加快移动 最大生命提升 攻击力提升
{
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.移动速度_加成_百分百 += 4 * (int)道具数量;
        玩家状态.玩家属性加成.生命_加成_固定 += 10 * (int)道具数量;
        玩家状态.玩家属性加成.攻击力_加成_百分百 += 5 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  移动提升 <color=#FF0000>"+ (int)道具数量*5+"</color>(5*数量) \n";
        描述 += "   生命提升 <color=#FF0000>" + (int)道具数量*10 + "</color>(10*数量) \n";
        描述 += "  攻击力提升 <color=#FF0000>" + (int)道具数量*5 + "</color>(5*数量) \n";
    }

}
