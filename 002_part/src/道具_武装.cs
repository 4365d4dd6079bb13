using UnityEngine;

public class 道具_武装 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        // Adds 5% attack per item on each refresh tick.
        玩家状态.玩家属性加成.攻击力_加成_百分百 += 5 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  攻击力提升 <color=#FF0000>" + (int)道具数量 * 5 + "%</color>(5*数量) \n ";
    }
}
