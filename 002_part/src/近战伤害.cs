/*
 * Melee hit volume built on 子弹属性. It creates default player damage when none was supplied, then
 * drives its collider by 触发方式: always on, one 0.1-second pulse, or 0.1-second pulses separated by
 * 触发器动态开关频率. OnTriggerEnter picks where the hit is shown, passes it to 判断攻击 with the push force
 * and may add a buff. 攻击的物体 remembers the last hit and is cleared every 0.1 seconds and after each
 * pulse.
 */
using System.Collections;
using UnityEngine;

public class 近战伤害 : 子弹属性
{

    [SerializeField]
    private 伤害显示方式 伤害显示;
    public enum 伤害显示方式
    {
        在自身,在敌人,二者之间
    }
    [SerializeField]
    private 触发方式 方式;
    public enum 触发方式
    {
        一直开, 开后一直关,频闪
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
    [SerializeField]
    private Transform Buff附加;
    [SerializeField]
    [Range(0, 1)]
    private float 附加几率 = 1;
    [SerializeField]
    private int Buff层数;
    private Collider coll;
    private Transform 攻击的物体;

    private void Awake()
    { 
        coll = transform.GetComponent<Collider>();
        if(伤害参数==null)
        {
            设置子弹伤害(new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, this.阵营));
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

    private void _Start()
    {
        coll = transform.GetComponent<Collider>();
        if (伤害参数 == null)
        {
            设置子弹伤害(new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, this.阵营));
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
        // 清除 repeats every 0.1 s, so a remembered target is forgotten quickly.
        InvokeRepeating("清除", 0, 0.1f);
    }

    private void OnEnable()
    {
        coll = transform.GetComponent<Collider>();
        if (伤害参数 == null)
        {
            设置子弹伤害(new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, this.阵营));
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
        InvokeRepeating("清除", 0, 0.1f);
    }
    private void 清除()
    {
        攻击的物体 = null;
    }

    private void OnTriggerEnter(Collider other)
    {
        Vector3 位置 = Vector3.zero;
        switch (伤害显示)
        {
            
            case 伤害显示方式.在自身:
                位置 = transform.position;
                break;
            case 伤害显示方式.在敌人:
                位置 = other.transform.position;
                break;
            case 伤害显示方式.二者之间:
                // The midpoint: self at (0,0,0) and enemy at (2,0,4) show at (1,0,2).
                位置 = (transform.position + other.transform.position) / 2;
                break;
        }
        // A second entry by the last hit object only clears the memory and deals no damage; the
        // entry after that hits again.
        if (other.transform == 攻击的物体)
        {
            攻击的物体 = null;
        }
        else
        {
            // Only a hit that 判断攻击 accepts is remembered and can receive the buff.
            if (判断攻击(other.transform, 位置, 推力))
            {
                攻击的物体 = other.transform;
                // Random.Range(0f,1f) can return 1, so at 附加几率 1 the buff is almost always added,
                // and at 0 never.
                if (Buff附加&&UnityEngine.Random.Range(0f,1f)<附加几率)
                {
                    Buff基础.生成Buff(攻击的物体, Buff附加, Buff层数);
                }
            }
        }
    }
    IEnumerator 触发器频闪()
    {
        while (true)
        {
            // The null checks keep the pulse loop running when the object has no collider.
            if(coll)
            coll.enabled = true;
            yield return new WaitForSeconds(0.1f);
            if (coll)
                coll.enabled = false;
            攻击的物体 = null;
            yield return new WaitForSeconds(触发器动态开关频率);
        }
    }
    IEnumerator 触发器开一次()
    {
        if (coll)
            coll.enabled = true;
        yield return new WaitForSeconds(0.1f);
        if (coll)
            coll.enabled = false;
        yield return null;
    }
}
