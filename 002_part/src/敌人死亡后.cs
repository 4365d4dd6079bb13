/*
 * Receives the "敌人死亡" message and then activates, instantiates and calls the configured objects.
 * When 积分名 is set, the count is kept in the static 积分池, which every instance with the same name
 * shares. Only each 所需积分-th death across those instances runs 执行, and that death resets the count
 * to zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收到"敌人死亡"后依次激活物体、实例化物体、运行物体的指定函数；
/// 填了积分名时，同名积分在积分池中累计到所需积分才执行
/// </summary>
public class 敌人死亡后 : MonoBehaviour
{
    /// <summary>
    /// 本局的积分池【积分名:积分】，开始游戏时清空
    /// </summary>
    public static Dictionary<string, int> 积分池 = new Dictionary<string, int>();

    [SerializeField]
    private string 积分名;
    [SerializeField]
    private int 所需积分 = 1;

    [SerializeField]
    private 激活物体方式 激活物体;
    [SerializeField]
    private 实例化物体方式[] 实例化物体;
    [SerializeField]
    private 运行物体指定函数方式 运行函数;

    public void 敌人死亡()
    {
        if (!string.IsNullOrEmpty(积分名))
        {
            if (!积分池.ContainsKey(积分名))
            {
                积分池.Add(积分名, 0);
            }
            积分池[积分名]++;
            // With 所需积分 = 3, counts 1 and 2 return here, and count 3 resets to 0 and runs 执行. A
            // value of 1 or less runs every time.
            if (积分池[积分名] < 所需积分)
            {
                return;
            }
            积分池[积分名] = 0;
        }
        执行();
    }

    void 执行()
    {
        if (激活物体.物体 != null)
        {
            foreach (Transform 物体 in 激活物体.物体)
            {
                物体.gameObject.SetActive(true);
            }
        }
        if (实例化物体 != null)
        {
            foreach (实例化物体方式 方式 in 实例化物体)
            {
                // Without a 坐标参照, the copy spawns at this object's position and rotation. It is
                // then activated even if the source object is inactive.
                Transform 参照 = 方式.坐标参照 ? 方式.坐标参照 : transform;
                Transform 新物体 = Instantiate(方式.物体, 参照.position, 参照.rotation);
                新物体.gameObject.SetActive(true);
            }
        }
        if (运行函数.运行函数 != null)
        {
            foreach (敌人死亡后_运行物体指定函数 函数 in 运行函数.运行函数)
            {
                函数.运行();
            }
        }
    }
}
