/*
 * Runs a summoner enemy that hovers 保持距离 from its target, spins continuously and spawns a 召唤
 * instance every 冷却时间 seconds. 攻击中 starts true, so the first summon happens on the first frame
 * with free movement. The cooldown coroutine sets it again. While movement is stunned, both moving
 * and summoning wait, but the spin goes on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class 敌人AI_投射手 : 敌人AI_基础
{
    [SerializeField] private Transform 召唤;
    Transform player;
    private Transform par;
    [SerializeField] private float 保持距离 = 8;
    [SerializeField] private float 冷却时间 = 10;
    private int 攻击方式;
    private bool 攻击中 = true;
    // Start is called before the first frame update
    void Start()
    {
        初始化();
        player = 玩家状态.Player;
        par = GameObject.Find("敌人组").transform;
    }
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        if (是否自由移动)
        {
            // It does not move on a summoning frame; movement resumes on the next frame.
            if (!攻击中 && 目标)
            {
                移动();
            }
            if (攻击中)
            {
                攻击中 = false;
                Instantiate(召唤, transform.position, Quaternion.identity).SetParent(par);
                StartCoroutine(攻击冷却());
            }
        }
        // Spins at 180 per second along its forward axis, whether or not it is stunned.
        transform.eulerAngles += transform.forward * 180 * Time.deltaTime;
    }
    void 移动()
    {
        // The goal is the point 保持距离 from the target on the line toward this enemy. With the
        // target at the origin and the enemy at (10,0), the goal is (8,0).
        Vector3 位置 = 目标.position - (目标.position - transform.position).normalized * 保持距离;
        transform.position = Vector3.Lerp(transform.position, 位置, 0.1f * 属性.移速 * Time.deltaTime * 游戏设置.标准帧率);
    }
    IEnumerator 攻击冷却()
    {
        yield return new WaitForSeconds(冷却时间);
        攻击中 = true;
        yield return null;
    }
}
