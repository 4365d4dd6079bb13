/*
 * Defines a charge-mode boost: 3 charges, one every 13 s, 0.5 s cooldown, cost 100. 使用技能 adds
 * velocity along player.up of 15 plus half of 移动速度; for example, 移动速度 8 adds 19. It also spawns a
 * copy of 闪现阶段一.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
public class 机型_战机1 : 技能基础
{
    [SerializeField] private int 技能消耗 = 100;
    [SerializeField] private float 冷却时间 = 0.5f;
    [SerializeField] private float 充能时间 = 13;
    [SerializeField] private int 最大充能 = 3;
    [SerializeField] private Transform 闪现阶段一;
    [SerializeField] private Transform 闪现阶段二;
    private Rigidbody rig;
    private Transform player;
    void Start()
    {
        player = 玩家状态.Player;
        rig = player.GetComponent<Rigidbody>();
        技能脚本 = get技能脚本();
         技能脚本.设置技能初始化_充能模式(transform, 技能图片, 冷却时间, 最大充能, 充能时间, 技能消耗);
    }

    void Update()
    {
        
    }

    public override void 使用技能()
    {
       

        rig.velocity += player.up * (15 + (float)玩家状态.移动速度 * 0.5f);
        // The copy has no parent, so it stays where it was spawned instead of following the craft.
        Instantiate(闪现阶段一, 闪现阶段一.position, 闪现阶段一.rotation).gameObject.SetActive(true);
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }

   
    
    /// <summary>
    /// This holds a 是否移动 lock for 0.2 s. It jumps a distance of 移动速度 along up between the two
    /// spawned stages. The increment and decrement must stay paired.
    /// </summary>
    IEnumerator 闪现()
    {
        Instantiate(闪现阶段一, 闪现阶段一.position, 闪现阶段一.rotation).gameObject.SetActive(true);
        操作.是否移动++;
        yield return new WaitForSeconds(0.1f);

        player.position += player.up * (float)玩家状态.移动速度;
        Instantiate(闪现阶段二, 闪现阶段二.position, 闪现阶段二.rotation).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        操作.是否移动--;
        yield return null;
    }

  
}
