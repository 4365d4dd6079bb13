/*
 * Saw turret: once 初始化 has run, each collider entering its trigger takes one melee hit with
 * knockback 推力.
 */
using UnityEngine;

public class 炮台_横锯 : 炮台基础
{
    [SerializeField] float 推力 = 5;
  
    private 攻击方式_近战 攻击;
    public new void 初始化()
    {
        攻击 = new 攻击方式_近战(获取伤害参数类(), 推力);
    }
 
    private void OnTriggerEnter(Collider other)
    {
        攻击.攻击(other.transform);        
    }
}
