/*
 * Melee hit volume that damages each collider entering it, showing the hit at its own position,
 * with no memory of earlier hits. Start creates default player damage unless parameters were
 * already supplied, then drives the collider by 触发方式.
 */
using System.Collections;
using UnityEngine;

public class 近战伤害_非子弹 : 子弹属性
{
    [SerializeField]
    private 触发方式 方式;
    public enum 触发方式
    {
        一直开, 开后一直关, 频闪
    }
    [SerializeField]
    private float 触发器动态开关频率;
    [SerializeField]
    private 阵营 阵营;
    [SerializeField]
    private int 伤害;
    [SerializeField]
    private 伤害参数类型 类型;
    [SerializeField]
    private float 推力;
    private Collider coll;

    private void Start()
    {
        coll = transform.GetComponent<Collider>();
        if(伤害参数==null)
        {
            伤害参数 = new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, this.阵营);
        }
        switch (方式)
        {
            case 触发方式.一直开:
                coll.enabled = true;
                break;
            case 触发方式.开后一直关:
                StartCoroutine(触发器开一次());
                break;
            case 触发方式.频闪:
                StartCoroutine(触发器频闪());
                break;
        }
    }

    /// <summary>
    /// If called before Start, the default parameters are never created; if called later, this call
    /// overwrites them.
    /// </summary>
    public void 设置子弹伤害(伤害参数类 参数)
    {
        伤害参数 = 参数;
    }

    private void OnTriggerEnter(Collider other)
    {
        判断攻击(other.transform, transform.position, 推力);
    }

    IEnumerator 触发器频闪()
    {
        while (true)
        {
            // Each cycle keeps the collider on for 0.1 s and off for 触发器动态开关频率 seconds.
            coll.enabled = true;
            yield return new WaitForSeconds(0.1f);
            coll.enabled = false;
            yield return new WaitForSeconds(触发器动态开关频率);
        }
    }
    IEnumerator 触发器开一次()
    {
        coll.enabled = true;
        yield return new WaitForSeconds(0.1f);
        coll.enabled = false;
        yield return null;
    }
}
