/*
 * Tracks the time since the last hit. A once-per-second tick heals 1% of max life per item after 5
 * seconds without damage; max 500 with 2 items heals 10.
 */
using UnityEngine;

public class 道具_维修包 : 被动道具//当玩家5秒没受到伤害时 玩家每秒回复生命值 +1%道具数量的生命值
{
    float 冷却时间 = 5;

    float 当前时间;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("回血", 0f, 1);
    }

    private void Update()
    {
        当前时间+= Time.deltaTime;
    }

    public void 事件(事件_受伤类 e)
    {
        // Any hit restarts the 5-second wait.
        当前时间 = 0;
    }

    void 回血()
    {
        if (当前时间 < 冷却时间)
        {
            return;
        }
        玩家状态.回复_生命((int)((int)玩家状态.最大生命 * 0.01f * (int)道具数量));
    }

    public void 刷新描述()
    {
        描述 = "  <color=#FF0000>"+ 冷却时间 +"秒</color> 内没有受到攻击 每秒回复最大血量 <color=#FF0000>" + (int)道具数量 * 1 + "%</color>(1% * 数量) 的生命值 \n ";
    }
}
