/*
 * On each item pickup, heals a percentage of max life: (4 + items)% normally, or items% in 无尽梦魇.
 */
using UnityEngine;

public class 道具_零件 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {
        初始化();
    }

    public void 初始化()
    {

    }

    public void 事件(事件_拾取道具类 e)
    {
        if (游戏设置.游戏模式 != 游戏模式.无尽梦魇)
        {
            // Multiplying before dividing truncates only once: max 300 with 2 items gives 300 × 6
            // / 100 = 18.
            玩家状态.回复_生命((int)玩家状态.最大生命 * (5 + (int)道具数量-1) / 100);
        }
        else
        {
            玩家状态.回复_生命((int)玩家状态.最大生命 *(int)道具数量 / 100);
        }
            
    }

    public void 刷新描述()
    {
        int 数量 = 5;
        if (游戏设置.游戏模式 == 游戏模式.无尽梦魇)
        {
            数量 = 1;
        }
        描述 = "  拾取道具回复 <color=#FF0000>" + (数量 + (int)道具数量-1) + "%</color>("+数量+"*数量) 的生命值 \n ";
    }
}
