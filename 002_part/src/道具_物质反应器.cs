/*
 * On each refresh tick it lowers the total life-regen rate bonus, and whenever life is restored it
 * adds the event's restored amount as energy.
 */
using UnityEngine;

public class 道具_物质反应器 : 被动道具
{
    [SerializeField]
    int 降低生命回复 = 90;

    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }
    

    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.生命回复率_总百分百 -=90;
    }

    public void 刷新描述()
    {
        描述 = "  生命回复量降低 <color=#FF0000>" + 降低生命回复 + "%</color> ,但回复生命时同时回复等量能量 ";
    }

    public void 事件(事件_生命回复 e)
    {
        玩家状态.能量变化( e.回复量);
    }
}
