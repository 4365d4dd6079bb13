/*
 * Turns bullets around with a kinematic, gravity-free trigger sphere. When an object that passes
 * the tag check enters, any of the three bullet-flight components it carries is switched to the
 * player side and sent back.
 */
using UnityEngine;


/// <summary>
/// 用于处理反弹的子弹
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]
/// <summary>
/// 如果是反弹则给物体上添加本脚本并去掉继承的脚本，如果不是反弹则给物体添加Collider并继承碰触检测基础脚本
/// </summary>
public class 触发物体_子弹处理 : 触发检测物体基础
{
    [SerializeField]
    float 触发半径 = 4;
    // Use this for initialization
    void Start()
    {
        // An existing SphereCollider keeps its own radius; 触发半径 applies only to a collider added
        // here.
        SphereCollider collider = this.transform.GetComponent<SphereCollider>();
        if (!collider)
        {
            collider = this.gameObject.AddComponent<SphereCollider>();
            collider.radius = 触发半径;
        }
        collider.isTrigger = true;
        Rigidbody rig = this.transform.GetComponent<Rigidbody>();
        if (!rig)
        {
            rig = this.gameObject.AddComponent<Rigidbody>();
        }
        rig.useGravity = false;
        rig.isKinematic = true;
    }


    void OnTriggerEnter(Collider other)
    {
        if (触发判断(other.transform))
        {
            处理(other.transform);
        }
    }
    void 处理(Transform 子弹)
    {
        // Straight bullets turn 180° about Z, thrust bullets have their velocity negated, and
        // tracking bullets are re-initialised instead.
        子弹飞行 子弹机 = 子弹.GetComponent<子弹飞行>();
        if (子弹机)
        {
            伤害参数类 伤害参数 = 子弹机.伤害参数;
            伤害参数.阵营 = 阵营.Player;
            子弹机.设置子弹伤害(伤害参数);
            子弹.eulerAngles += new Vector3(0, 0, 180);
        }
        子弹飞行_推力 推力子弹机 = 子弹.GetComponent<子弹飞行_推力>();
        if (推力子弹机)
        {
            伤害参数类 伤害参数 = 推力子弹机.伤害参数;
            伤害参数.阵营 = 阵营.Player;
            推力子弹机.设置子弹伤害(伤害参数);
            子弹.GetComponent<Rigidbody>().velocity *= -1;

        }
        子弹飞行_追踪 追踪子弹机 = 子弹.GetComponent<子弹飞行_追踪>();
        if (追踪子弹机)
        {
            伤害参数类 伤害参数 = 追踪子弹机.伤害参数;
            伤害参数.阵营 = 阵营.Player;
            追踪子弹机.设置子弹伤害(伤害参数);
            追踪子弹机.初始化();
        }
    }
}
