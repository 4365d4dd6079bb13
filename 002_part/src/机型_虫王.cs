/*
 * Builds a chain behind the worm head. Start spawns a tail that follows the head. Each skill use
 * spawns a body segment that follows the last segment, or the head if there are none yet. The tail
 * is then rewired to follow the new segment, so the order is head, bodies, tail. A repeating tick
 * adds damage immunity.
 */
using System.Collections.Generic;

using UnityEngine;

public class 机型_虫王 : 技能基础
{
    [SerializeField] private int 技能消耗 = 80;
    [SerializeField] private float 冷却时间 = 1;
    [SerializeField] private float 充能时间 = 4;
    [SerializeField] private int 最大充能 = 5;
    [SerializeField] private Transform 尾巴;
    [SerializeField] private Transform 身体样式;
    [SerializeField] private Transform 尾巴样式;
    private List<Transform> 身体组=new List<Transform>();
    private Transform 列表;
    void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 冷却时间, 最大充能, 充能时间, 技能消耗);
        InvokeRepeating("提升玩家属性",0,游戏设置.属性刷新频率);
        生成尾巴();
    }

    void 提升玩家属性()
    {
        // Adds 50 on every 属性刷新频率 tick.
        玩家状态.玩家属性加成.伤害免疫+=50;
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
        // The container is created on first need and is shared by the tail and all bodies.
        if (列表 == null)
        {
            列表 =new GameObject("虫王身体列表").transform;
        }
       Transform 身体 = Instantiate(身体样式, transform.position, transform.rotation, 列表);

       Transform 上级 = transform;
       if (身体组.Count > 0)
       {
           上级 = 身体组[身体组.Count - 1];
       }

       身体.GetComponent<机型_虫王身体移动>().上级 = 上级;
       // Re-pointing the tail keeps it at the end of the chain.
       尾巴.GetComponent<机型_虫王身体移动>().上级 =身体;
        身体.gameObject.SetActive(true);
        身体组.Add(身体);
    }

    void 生成尾巴()
    {
        if (列表 == null)
        {
            列表 = new GameObject("虫王身体列表").transform;
        }

       
        尾巴=Instantiate(尾巴样式, transform.position, transform.rotation, 列表);
        
        Transform 上级 = transform;
        // 生成尾巴 runs from Start while 身体组 is empty, so the tail starts by following the head.
        if (身体组.Count>0)
        {
            上级 = 身体组[身体组.Count - 1];
        }

        尾巴.GetComponent<机型_虫王身体移动>().上级 = 上级;
        尾巴.gameObject.SetActive(true);
    }
}
