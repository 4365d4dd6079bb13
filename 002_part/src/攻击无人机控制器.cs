/*
 * Spawns one drone from this launch point per 生成 call, creating the summon helper on the first
 * call.
 */
using UnityEngine;

/// <summary>
/// 挂在发射口上，每次生成一架攻击无人机
/// </summary>
public class 攻击无人机控制器 : MonoBehaviour
{
    [SerializeField]
    private Transform 无人机;
    [SerializeField]
    private 阵营 阵营 = 阵营.敌人;

    攻击方式_召唤 召唤;

    public void 生成()
    {
        if (召唤 == null)
        {
            召唤 = new 攻击方式_召唤(new Transform[] { 无人机 }, transform, 阵营);
        }
        召唤.召唤_单次(无人机);
    }
}
