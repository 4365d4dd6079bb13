/*
 * Electric tower: every 攻击间隔 / 攻击速度 seconds, while 启用, it finds a target, turns to it and fires
 * one 连射 burst at it.
 */
using UnityEngine;

public class 炮台_电塔 : 炮台基础
{
    [SerializeField] float 攻击半径 = 3;
    [SerializeField] float 攻击间隔 = 2;
    [SerializeField] int 弹幕数 = 3;
    [SerializeField] float 射击间隔 = 0.2f;
    [SerializeField] 寻敌标签[] 寻敌标签;

    private 攻击方式_连射 连射;
    private 自动寻敌 寻敌;

    public new void 初始化()
    {
        连射 = new 攻击方式_连射(子弹, 射击间隔, 弹幕数, 攻击间隔, ref this.启用, ref this.攻击速度, this.获取伤害参数类());
        寻敌 = new 自动寻敌(攻击半径, this.寻敌标签, base.transform);
        攻击();
        
    }

    private void 攻击()
    {
        // Rescheduling first keeps the cycle alive while disabled and rereads 攻击速度 each time: 攻击间隔
        // 2 at speed 2 gives 1 s.
        Invoke("攻击", 攻击间隔 / this.攻击速度);

        if(!启用)
        {
            return;
        }

        目标 = 寻敌.寻找目标();
        寻敌.旋转到目标(transform, 目标);

        // The target is written even when it is null.
        连射.伤害参数.目标 = 目标;

        if (目标 != null)
        {
            StartCoroutine(连射.连发弹幕());
        }
    }
}
