/*
 * Drives an enemy that adds a 生物移动 component set to move along its facing direction, turns once
 * toward the player, and starts a continuous volley from 攻击方式_连射. Each frame it aims the emitter
 * at the target and switches firing on or off by distance.
 */
using UnityEngine;

public class 敌人AI_飞机 : 敌人AI_基础
{
    [SerializeField]
    private int 伤害 = 5;
    [SerializeField]
    private Transform 发射器;
    [SerializeField]
    private Transform 子弹;
    [SerializeField]
    private 伤害参数类型 类型;
    [SerializeField]
    private float 攻击间隔;
    [SerializeField]
    private float 射击间隔 = 0.2f;
    [SerializeField]
    private int 弹幕数 = 1;
    [SerializeField]
    private float 攻击距离 = 2;
    [SerializeField]
    private float 移动速度;
    [SerializeField]
    private float 最大速度;
    private 攻击方式_连射 连射;
    private bool 启用 = true;
    private float 攻击速度 = 1;
    private Transform player;
    private float 距离;
    private 生物移动 移动脚本;

    // Start is called before the first frame update
    void Start()
    {
        移动脚本 = gameObject.AddComponent<生物移动>();
        Protocol.Dto.移动数据 移动参数 = new Protocol.Dto.移动数据();
        移动参数.set移动速度(移动速度);
        移动参数.set最大速度(最大速度);
        Protocol.Dto.坐标数据 移动方向 = new Protocol.Dto.坐标数据();
        移动方向.setX(0);
        移动方向.setY(1);
        移动方向.setZ(0);
        移动参数.移动方向 = 移动方向;
        移动参数.类型 = Protocol.Dto.移动数据.移动类型.朝向移动;
        移动脚本.AI_设置移动(移动参数);
        初始化();
        // With no emitter assigned, bullets are aimed and fired from this object's own transform.
        if (发射器 == null)
        {
            发射器 = transform;
        }
        player = 玩家状态.Player;
        物体相关处理.立刻转向(transform, player.position);
        连射 = new 攻击方式_连射(子弹,射击间隔,弹幕数,攻击间隔,ref 启用,ref 攻击速度,new 伤害参数类(伤害,类型, 发射器,transform,null,阵营.敌人));
        // Firing starts at once; Update then switches 持续 by distance every frame.
        连射.持续 = true;
        StartCoroutine(连射.连发弹幕_持续());
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed target converts to false, so the player is picked up again.
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        距离 = Vector3.Distance(transform.position, 目标.position);
        物体相关处理.立刻转向(发射器, 目标.position);
        // Strict less-than: at exactly 攻击距离 the volley pauses.
        if (距离<攻击距离)
        {
            连射.持续 = true;
        }
        else
        {
            连射.持续 = false;
        }
        if (是否自由移动)
        {
            移动(目标);
        }
    }

    void 移动(Transform 跟随目标)
    {
    }
}
