/*
 * On each enemy kill it launches one rocket per held item from the dead enemy through 连射. 当前数量
 * counts recent rockets, 优化 drains it by item count every half rocket lifetime, and kills are
 * ignored while it is above 30.
 */
using UnityEngine;

public class 道具_追击火箭 : 被动道具
{
    [SerializeField]
    Transform 子弹_火箭;
    [SerializeField]
    int 伤害 = 10;
    bool 启用 = true;
    float 攻击速度 = 1;
    攻击方式_连射 连射;
    int 当前数量;
    // Start is called before the first frame update
    void Start()
    {
        连射 = new 攻击方式_连射(子弹_火箭,0.1f, 1, 100, ref 启用, ref 攻击速度, new 伤害参数类(伤害, 伤害参数类型.飞行子弹攻击, transform, 玩家状态.Player, null, 阵营.Player));
        float 时间 = 子弹_火箭.GetComponent<子弹_追踪火箭>().生命时间;
        InvokeRepeating("优化", 0, 时间/2);
    }
    void 优化()
    {
        当前数量 -= (int)道具数量;
        if (当前数量 <0 )
        {
            当前数量 = 0;
        }
    }

    public void 事件(事件_敌人死亡类 e)
    {
        if (当前数量 > 30)
            return;
        当前数量 += (int)道具数量;

        连射.弹幕数 = (int)道具数量;
        // The rockets start from the killed enemy's transform, not from the player.
        连射.伤害参数.发射器 = e.目标;
        StartCoroutine(连射.连射弹幕_定点发射());

    }

    public void 刷新描述()
    {
        描述 = "  击杀敌人后发射 <color=#FF0000>" + (int)道具数量 +"枚</color>(1 * 数量) 火箭  \n ";
    }
}
