/*
 * Scatter turret: 初始化 builds an 攻击方式_散射 from its settings and the turret's flags, then runs its
 * volley loop as this turret's coroutine.
 */
using UnityEngine;

public class 炮台_散射 : 炮台基础
{
    [SerializeField] 散射方式类型 散射方式;
    [SerializeField] float 攻击间隔 = 1;
    [SerializeField] int 弹幕数 = 1;
    [SerializeField] int 角度 = 45;

    private 攻击方式_散射 攻击;
    public new void 初始化()
    {
        攻击 = new 攻击方式_散射(子弹, 角度, 弹幕数, 攻击间隔, base.获取伤害参数类(), ref 启用, ref 攻击速度, 散射方式);
        StartCoroutine(攻击.散射弹幕_持续());
    }

}
