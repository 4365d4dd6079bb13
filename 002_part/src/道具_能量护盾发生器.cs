using UnityEngine;

public class 道具_能量护盾发生器 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {

        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        // Adds 1 shield regen per item on each refresh tick.
        玩家状态.玩家属性加成.护盾回复_固定 += 1 * (int)道具数量;
    }

    public void 刷新描述()
    {
        描述 = "  每秒回复护盾 <color=#FF0000>" + (1 * (int)道具数量) + "</color>(1*数量) \n ";
    }
}
