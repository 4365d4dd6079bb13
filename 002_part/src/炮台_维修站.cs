/*
 * Repair station: pulses its collider on for 0.05 s and off for 治疗间隔 / 攻击速度, so overlapping units
 * get an OnTriggerEnter on each pulse. That handler heals friendly units and the player by 治疗值
 * times the player's attack bonus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 炮台_维修站 : 炮台基础
{
    [SerializeField] int 治疗值 = 10;
    [SerializeField] float 治疗间隔 = 1;
    Collider coll;
    private void Start()
    {
        base.Start();

        初始化();
    }
    private void OnEnable()
    {
        初始化();
    }
    public new void 初始化()
    {
        coll = transform.GetComponent<Collider>();
        StartCoroutine(碰撞器频闪());
    }

    IEnumerator 碰撞器频闪()
    {
        while (true)
        {
            coll.enabled = true;
            yield return new WaitForSeconds(0.05f);
            coll.enabled = false;
            yield return new WaitForSeconds(治疗间隔 / 攻击速度);
        }
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "友方")
        {
            // Units tagged 友方 must carry 友方属性.
            other.transform.GetComponent<友方属性>().生命回复((int)(治疗值 * (float)玩家状态.攻击力加成));
        }
        if (other.tag == "Player")
        {
            玩家状态.回复_生命((int)(治疗值 * (float)玩家状态.攻击力加成));
        }
    }
}
