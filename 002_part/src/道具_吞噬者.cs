/*
 * Each enemy death raises a stored amount by 提升幅度, capped at 提升上限 per held item, and every
 * attribute refresh tick adds that whole stored amount to the player's fixed life bonus.
 */
using UnityEngine;

public class 道具_吞噬者 : 被动道具
{
    [SerializeField]
    int 提升幅度 = 10;
    [SerializeField]
    int 提升上限 = 1000;

    int 当前幅度;

    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }


    public void 事件(事件_敌人死亡类 e)
    {
        当前幅度 += 提升幅度;
        if (当前幅度 > 提升上限 * (int)道具数量)
        {
            当前幅度 = 提升上限 * (int)道具数量;
        }
    }

    void 提升玩家属性()
    {
        玩家状态.玩家属性加成.生命_加成_固定 += 当前幅度;
    }

    public void 刷新描述()
    {
        描述 = "  生命上限提升 <color=#FF0000>"+当前幅度+"</color> \n ";
    }

}
