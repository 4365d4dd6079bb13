/*
 * Stores one soul per enemy kill, up to 最大存储. When the player takes damage, it fires that many
 * bullets in one burst through the shared 连射 attack, then empties the store.
 */
using UnityEngine;

public class 道具_灵魂收割 : 被动道具
{
    [SerializeField]
    int 最大存储 = 10;
    [SerializeField]
    int 伤害 = 10;
    [SerializeField]
    Transform 释放目标;
    int 积分;
    int 总积分;
    bool 启用 = true;
    float 攻击速度 = 1;
    攻击方式_连射 攻击;

    void Start()
    {
        攻击 = new 攻击方式_连射(this.释放目标,0.1f, 1, 100, ref 启用, ref 攻击速度, new 伤害参数类(伤害, 伤害参数类型.飞行子弹攻击, transform, 玩家状态.Player, null, 阵营.Player));

    }

    public void 事件(事件_受伤类 e)
    {
        if (积分 > 0)
        {
            攻击.弹幕数 = 积分;
            // Sets the firing origin to the current player transform before each burst.
            攻击.伤害参数.发射器 = 玩家状态.Player;
            StartCoroutine(攻击.连射弹幕_定点发射());
            积分 = 0;
        }

    }

    public void 事件(事件_敌人死亡类 e)
    {
        if (积分 < 最大存储)
        {
            积分+= 1;
        }
    }
    public void 刷新描述()
    {
        描述 = " ·击杀敌人积攒灵魂 \n ·当受到攻击时释放积攒的灵魂\n ·当前灵魂:<color=#FF0000> " + 积分 + "</color> (最大 10+道具数量)\n ·总击杀:"+总积分;
    }

}
