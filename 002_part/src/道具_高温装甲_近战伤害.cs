/*
 * Holds a melee attack whose damage is set on each call. 攻击 opens the trigger collider for 0.1 s
 * with a coroutine, and every collider entering in that window gets a hit from 近战 with push 推力.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 道具_高温装甲_近战伤害 : 子弹属性
{
    [SerializeField]
    阵营 阵营;

    [SerializeField]
    伤害参数类型 类型;

    [SerializeField]
    float 推力;

    攻击方式_近战 近战;

    Collider coll;

    // Start is called before the first frame update
    void Start()
    {
        coll = transform.GetComponent<Collider>();
        // Damage starts at 0 and is overwritten by each 攻击 call before the collider opens.
        近战 = new 攻击方式_近战(new 伤害参数类(0, 类型, transform, 玩家状态.Player, null, 阵营), 推力);
    }

    public void 攻击(int 伤害)
    {
        近战.伤害参数.伤害 = 伤害;
        StartCoroutine(触发器动态开关());
    }

    private void OnTriggerEnter(Collider other)
    {
        近战.攻击(other.transform);
    }

    IEnumerator 触发器动态开关()
    {
        coll.enabled = true;
        yield return new WaitForSeconds(0.1f);
        coll.enabled = false;
        yield return null;
    }
}
