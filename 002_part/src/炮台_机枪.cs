/*
 * Machine-gun turret: 初始化 builds an 攻击方式_连射 with the chosen wobble mode, then runs its repeating
 * burst loop as this turret's coroutine.
 */
using UnityEngine;

public class 炮台_机枪 : 炮台基础
{
    [SerializeField] float 攻击间隔 = 1;
    [SerializeField] int 弹幕数 = 1;
    [SerializeField] float 射击间隔 = 0.2f;

    [SerializeField] 连射_振动方式类型 振动方式;
    [SerializeField] float 最大角度;

    private 攻击方式_连射 攻击;
    public new void 初始化()
    {
        攻击 = new 攻击方式_连射(子弹, 射击间隔, 弹幕数, 攻击间隔, ref 启用, ref 攻击速度, 获取伤害参数类(), new 连射振动参数(振动方式, 最大角度));
        StartCoroutine(攻击.连发弹幕_持续());
    }

}
