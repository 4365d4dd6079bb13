/*
 * On every attribute refresh tick, adds 2% move speed per held item to the player's bonuses.
 */
using UnityEngine;

public class 道具_推进器 : 被动道具
{
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }


    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.移动速度_加成_百分百 += 2 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  移动速度提升 <color=#FF0000>" + (int)道具数量 *2 + "%</color> \n ";
    }

}
