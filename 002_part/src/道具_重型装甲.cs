using UnityEngine;

public class 道具_重型装甲 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        // Fixed +10% health and −5% move speed, not scaled by item count.
        玩家状态.玩家属性加成.生命_加成_百分百 += 10;
        玩家状态.玩家属性加成.移动速度_加成_百分百 += -5;
    }

    public void 刷新描述()
    {
        描述 = "  生命最大值 <color=#FF0000>+10%</color>,移动速度-5% ";
    }
}
