/*
 * Defines a cooldown-mode heal over time. Each use optionally spawns a one-shot effect, shows the
 * lasting effect, and heals in 治疗次数 equal ticks spread across 技能持续时间. The lasting effect is hidden
 * after the last wait.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class 机型_战车 : 技能基础
{
    [SerializeField] private float 回复最大血量=0.5f;
    [SerializeField] private float 技能持续时间=10;
    [SerializeField] private int 治疗次数=20;
    [SerializeField] private int 技能消耗 = 500;
    [SerializeField] private GameObject 技能特效;
    [SerializeField] private GameObject 一次性技能特效;
    [SerializeField] private float 冷却时间=20;
    private Transform player;
    void Start()
    {
        player = 玩家状态.Player;
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 冷却时间, 技能消耗);
    }

    void Update()
    {
        
    }

    public override void 使用技能()
    {
        StartCoroutine(技能效果());
    }

    IEnumerator 技能效果()
    {
        // The one-shot effect is optional; an unassigned field skips it.
        if (一次性技能特效)
        {
            Instantiate(一次性技能特效, transform.position, transform.rotation).SetActive(true);
            
        }

        技能特效.SetActive(true);
        // With the defaults, 10 s / 20 ticks gives 0.5 s between heals.
        float 间隔 = 技能持续时间 / 治疗次数;
        for (int i = 0; i < 治疗次数; i++)
        {

            // Each tick heals 最大生命 × 0.5 / 20, truncated. For example, 1000 max gives 25 per tick,
            // or 500 in total.
            玩家状态.回复_生命((int)((int)玩家状态.最大生命*回复最大血量 / 治疗次数));
            yield return new WaitForSeconds(间隔);
        }
    
        技能特效.SetActive(false);
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
}
