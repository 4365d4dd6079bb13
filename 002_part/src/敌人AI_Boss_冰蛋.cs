/*
 * Boss AI driven by the state in 执行: 0 picks an action, 1 chases and dashes at the target, and 2
 * hovers at a fixed distance from the player. It speeds up as health drops. Each call to 生命变化
 * throws an ice ball in a random direction, and touching the player zeroes the player's shield.
 */
using System;
using UnityEngine;

public class 敌人AI_Boss_冰蛋 : 敌人AI_基础
{
    Transform player;

    //冲锋范围
    [SerializeField]
    float 冲刺半径 = 6;
    [SerializeField]
    float 转向加速度 = 30;
    //冰球
    [SerializeField]
    Transform 冰球;

    近战伤害 伤害;

    /// <summary>
    /// Both are read from 属性 in Start, after 初始化; 最大生命 is the baseline for the low-health speed-up
    /// and for healing.
    /// </summary>
    float 基础移速;
    float 最大生命;

    //执行
    int 执行;

    /// <summary>
    /// Seconds spent in the keep-distance state; after 10 the boss picks a new action.
    /// </summary>
    float t;
    float 当前转向速度;
    bool 冲刺中;
    /// <summary>
    /// Heal-tick timer; a heal can fire about every 0.1 s.
    /// </summary>
    float t1;
    [SerializeField]
    float 保持距离_距离 = 10;
    void Start()
    {
        伤害 = transform.GetComponent<近战伤害>();
        player = 玩家状态.Player;
        初始化();
        基础移速 = 属性.移速;
        最大生命 = 属性.生命;
    }

    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        switch (执行)
        {
            case 0:
                计算执行动作();
                break;
            case 1:
                移动();
                break;
            case 2:
                保持距离();
                break;
            default:
                break;
        }
    }

    private void 计算执行动作()
    {
        // Range(0, 10) returns 0 to 9, so values 2 to 9 pick the chase (80%) and 0 or 1 pick
        // keep-distance (20%).
        if (UnityEngine.Random.Range(0, 10) > 1)
        {
            执行 = 1;
        }
        else
        {
            执行 = 2;
        }
        t = 0;
    }

    private void 移动()
    {
        if (!目标)
        {
            return;
        }
        // Speed multiplier from 1 at full health up to 1.3 at zero; at half health it is 1 + 0.5 ×
        // 0.3 = 1.15.
        float 加速 = 1 + (1 - 属性.生命 / 最大生命) * 0.3f;
        // Outside 冲刺半径 the boss turns toward the target, with turn speed growing by 转向加速度 per
        // second. Inside it stops turning and charges straight ahead at double speed.
        if (Vector3.Distance(transform.position, 目标.position) > 冲刺半径)
        {
            物体相关处理.转向目标_角度(transform, 目标.position, 当前转向速度);
            当前转向速度 += 转向加速度 * Time.deltaTime;

            // Scaling by deltaTime × 标准帧率 keeps the distance per second the same at any frame
            // rate.
            transform.position += transform.up * 属性.移速 * 0.2f * 0.98f * Time.deltaTime * 游戏设置.标准帧率 * 加速 ;

            // Leaving the radius after a charge ends the chase, so the next frame picks a new
            // action.
            if (冲刺中)
            {
                执行 = 0;
                冲刺中 = false;
            }
        }
        else
        {
            冲刺中 = true;
            // Resetting turn speed means turning after a charge starts slowly again.
            当前转向速度 = 0;
            transform.position += transform.up * 属性.移速 * 0.4f * 0.98f * Time.deltaTime * 游戏设置.标准帧率 * 加速;
        }

    }

    //保持一定距离
    private void 保持距离()
    {
        t += Time.deltaTime;
        if (t > 10)
        {
            执行 = 0;
            t = 0;
        }
        物体相关处理.转向目标_角度(transform, 目标.position, 30);
        Vector3 保持距离的点 = Vector3.zero;
        // A point on the player-to-boss line, 保持距离_距离 from the player; it uses the player cached
        // in Start, not 目标.
        保持距离的点 = player.position - (player.position - transform.position).normalized * 保持距离_距离;
        // Eases a tenth of the way per standard frame toward that point, with up to ±0.2 of random
        // jitter on x and y.
        transform.position = Vector3.Lerp(transform.position, 保持距离的点 - new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
        if (t1 > 0.1f)
        {
            t1 = 0;
            if (t > 5)
            {
                // The cast binds to 最大生命 alone; e.g. maximum health 5000 heals 5 per tick, only
                // after 5 s of hovering.
                transform.SendMessage("生命回复", (int)最大生命 * 0.001f, SendMessageOptions.DontRequireReceiver);
            }
        }
        t1 += Time.deltaTime;
    }

    public void 生命变化(伤害参数类 参数)
    {
        // A random direction in the XY plane; the ice ball spawns 1 unit out and flies at speed 5.
        Vector3 发射方向 = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0).normalized;
        Transform 发射物 = GameObject.Instantiate<Transform>(冰球);
        发射物.position = transform.position + 发射方向 * 1;
        发射物.gameObject.SetActive(true);
        发射物.GetComponent<Rigidbody>().velocity = 发射方向 * 5;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Any trigger contact with a Player-tagged collider zeroes the shield, with no damage
            // check.
            玩家状态.护盾 = 0;
        }
    }
}
