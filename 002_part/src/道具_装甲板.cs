/*
 * On every attribute refresh tick, adds 100 fixed life per held item to the player's bonuses.
 */
using UnityEngine;

public class 道具_装甲板 : 被动道具
{
    
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }
    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.生命_加成_固定 += 100 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  生命提升 <color=#FF0000>" + (int)道具数量 * 100 + "</color>(100*数量) \n ";
    }
}
