/*
 * Defines a charge-mode missile skill: 5 charges, one every 4 s, 1 s cooldown, cost 80. Start
 * makes the player's rigidbody kinematic. Each use starts 发射导弹.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class 机型_猎手 : 技能基础
{
    [SerializeField] private int 技能消耗 = 80;
    [SerializeField] private float 冷却时间 = 1;
    [SerializeField] private float 充能时间 = 4;
    [SerializeField] private int 最大充能 = 5;
    [SerializeField] private Transform[] 导弹发射器;
    void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 冷却时间, 最大充能, 充能时间, 技能消耗);
        玩家状态.Player.GetComponent<Rigidbody>().isKinematic = true;
    }

    void Update()
    {
        
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        StartCoroutine(发射导弹());
    }

    /// <summary>
    /// There are two volleys. Each fires the launchers in order, 0.1 s apart, then pauses 0.3 s.
    /// With 3 launchers that takes about 1.2 s.
    /// </summary>
    IEnumerator 发射导弹()
    {
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 导弹发射器.Length; j++)
            {
                导弹发射器[j].SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.3f);
        }
        yield return null;
    }
}
