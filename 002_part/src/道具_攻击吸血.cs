/*
 * Heals on each successful hit by damage times (1 + 0.3 × items) percent, truncated; 200 damage
 * with 2 items gives 3.2, so 3 is healed.
 */
using UnityEngine;

public class 道具_攻击吸血 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {
        初始化();
    }

    public void 初始化()
    {
        
    }

    public void 事件(事件_攻击判定成功类 e)
    {
        玩家状态.回复_生命((int)(e.参数.伤害 * (1 + (int)道具数量 * 0.3f) * 0.01f));
    }

    public void 刷新描述()
    {
        描述 = "  攻击敌人时回复造成伤害 <color=#FF0000>" + (1 + (int)道具数量 * 0.3f) + "%</color>(1+数量*3.5) 的生命值 \n ";
    }
}
