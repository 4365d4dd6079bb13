/*
 * Repair skill in cooldown mode on the 其他 skill button. Each use spawns the effect as a child and
 * enables the trigger range briefly; each collider entering it whose tag equals the name of one of
 * the 寻敌标签 values gets the buff prefab through Buff基础.生成Buff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 技能_维修站 : 技能基础
{
    [SerializeField]
    private int 技能消耗 = 1000;
    [SerializeField]
    private float 技能冷却 = 30;

    [SerializeField]
    private Transform buff;

    [SerializeField]
    private GameObject 技能特效;

    [SerializeField]
    private Collider 检测范围;

    [SerializeField]
    private 寻敌标签[] tag;
    // Start is called before the first frame update
    void Start()
    {
        技能脚本 = get技能脚本();               
        技能脚本.设置技能初始化_冷却模式(transform,技能图片, 技能冷却,技能消耗);
    }


    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        StartCoroutine(检测());
    }

    IEnumerator 检测()
    {
        检测范围.enabled = true;
        Transform 特效 = Instantiate(技能特效.transform);
        特效.SetParent(transform);
        特效.position = transform.position;
        特效.gameObject.SetActive(true);
        // Only objects entering the range during this 0.1-second window are buffed.
        yield return new WaitForSeconds(0.1f);
        检测范围.enabled = false;
        yield return null;
    }
    private void OnTriggerEnter(Collider other)
    {
        foreach (var 标签 in tag)
        {
            // Tags are compared with enum member names, so they must be spelled exactly as those
            // members.
            if (other.tag == 标签.ToString())
            {
                生成buff(other.transform);
            }
        }
    }


    private void 生成buff(Transform 目标)
    {
        Buff基础.生成Buff(目标, buff,0);
    }



    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }
}
