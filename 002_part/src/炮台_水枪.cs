/*
 * Water-gun turret: spins about its local z axis at 旋转速度 degrees per second. It applies a melee
 * hit with knockback to every collider on each physics step that collider stays in the trigger.
 */
using UnityEngine;

public class 炮台_水枪 : 炮台基础
{
    [SerializeField] float 推力 = 1;
    [SerializeField] float 旋转速度 = 100;
    private 攻击方式_近战 近战;
    void 初始化()
    {
        近战 = new 攻击方式_近战(获取伤害参数类(), 推力);
    }   
    
    void Update()
    {
        旋转();
    }
    private void 旋转()
    {
        transform.localEulerAngles += new Vector3(0, 0, 1) * 旋转速度 * Time.deltaTime;
    }
    private void OnTriggerStay(Collider other)
    {
        近战.攻击(other.transform);
    }
}
