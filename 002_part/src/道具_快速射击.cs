/*
 * On each attribute refresh tick, adds 攻速加成 percent attack speed per held item to the player's
 * bonuses.
 */
using UnityEngine;

public class 道具_快速射击 : 被动道具
{
    [SerializeField]
    int 攻速加成=5;
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }


    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.攻速_百分百 += 攻速加成 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  攻速提升 <color=#FF0000>" + (int)道具数量*攻速加成 + "%</color>("+攻速加成+"%*数量) \n ";
    }
}
