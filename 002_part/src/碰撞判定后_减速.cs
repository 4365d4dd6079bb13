/*
 * On trigger contact, the bullet checks the other collider with 判断攻击. A returned target tagged
 * "敌人" that has 敌人AI_基础 is slowed by 减速幅度 for 减速时间. Targets tagged "Player" and all other tags get
 * no effect.
 */
using UnityEngine;
using UnityEngine.AI;

public class 碰撞判定后_减速 : 子弹属性
{

    [SerializeField]
    float 减速时间 = 1;

    /// <summary>
    /// Range only limits values set in the inspector.
    /// </summary>
    [Range(0,1)]
    [SerializeField]
    float 减速幅度 = 0.3f;

    void OnTriggerEnter(Collider other)
    {
        Transform 目标 = this.判断攻击(other.transform);
        if (目标 != null)
        {
            处理(目标);
        }
    }

    void 处理(Transform 目标)
    {
        switch (目标.tag)
        {
            case "Player":

                break;

            case "敌人":

                if (目标.GetComponent<敌人AI_基础>())
                {
                    目标.GetComponent<敌人AI_基础>().被减速(减速幅度, 减速时间);

                }

                break;
        }
    }
}
