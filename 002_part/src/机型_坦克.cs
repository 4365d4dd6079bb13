/*
 * Defines the tank's cannon skill. Start registers it with the first machine skill button in
 * charge mode: 3 charges, one charge every 3 s, 1 s cooldown, cost 100. Start also makes the
 * player's rigidbody kinematic and repeats 提升玩家属性. 使用技能 starts 技能_火炮.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class 机型_坦克 : 技能基础
{
    [SerializeField] private int 技能消耗 = 100;
    [SerializeField] private float 冷却时间 = 1;
    [SerializeField] private float 充能时间 = 3;
    [SerializeField] private int 最大充能 = 3;
    [SerializeField] Animator anim;
    [SerializeField] private Transform 火炮发射器;
    void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 冷却时间, 最大充能, 充能时间, 技能消耗);
        玩家状态.Player.GetComponent<Rigidbody>().isKinematic = true;
        InvokeRepeating("提升玩家属性", 0,游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
       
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
        StartCoroutine(技能_火炮());
    }

    IEnumerator 技能_火炮()
    {
       
        // The animation flag stays on for one second and is then cleared.
        anim.SetBool("攻击_火炮",true);
      
        // The method is sent by name. With DontRequireReceiver the call does nothing if the
        // launcher has no 攻击 method.
        火炮发射器.SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);
        anim.SetBool("攻击_火炮", false);
        yield return null;
    }
}
