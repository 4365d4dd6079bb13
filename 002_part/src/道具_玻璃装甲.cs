/*
 * Trades life for attack on each refresh tick. Up to 10 items it adds 50 to life reduction and
 * subtracts 100 from attack reduction; above 10 these become 100 and 1000. The description
 * switches at the same threshold.
 */
using UnityEngine;

public class 道具_玻璃装甲 : 被动道具
{


    void Start()
    {

        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        if ((int)道具数量 > 10)
        {//此时生命最大值为1 影响最大生命值的词条无效
            玩家状态.玩家属性加成.生命_减少_百分百 += 100;
            玩家状态.玩家属性加成.攻击力_减少_百分百 -= 1000;
        }
        else
        {
            玩家状态.玩家属性加成.生命_减少_百分百 += 50;
            玩家状态.玩家属性加成.攻击力_减少_百分百 -= 100;
        }
    }

    public void 刷新描述()
    {
        if ((int)道具数量 > 10)
        {
            描述 = "  (激活)生命最大值 <color=#FF0000>"+1+"</color>,最大攻击力+1000% ";
        }
        else
        {
            描述 = "  生命最大值 <color=#FF0000>-50%</color>,最大攻击力+100% ";
        }
    }
}
