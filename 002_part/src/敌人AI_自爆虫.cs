/*
 * Runs a suicide enemy that crawls forward, steers toward its target and, within 攻击距离, stops and
 * plays a swelling animation. After that it spawns an active copy of 自爆物体 at its position and
 * destroys itself 0.1 s later. Clearing 是否自由移动 stops further Update work. A later stun does not
 * undo it, because 被控制 takes over only when movement was free.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人AI_自爆虫 : 敌人AI_基础
{
    [SerializeField] private float 移动速度;
    [SerializeField] private float 旋转速度 = 0.2f;
    [SerializeField] private Transform 自爆物体;
    [SerializeField] private float 攻击距离 = 2;
    [SerializeField] private float 接近目标爆炸的距离 = 1;
    生物移动 移动脚本;
    // Start is called before the first frame update
    void Start()
    {
        初始化();
        目标 = 玩家状态.Player;
    }

    // Update is called once per frame
    void Update()
    {
        if (是否自由移动)
        {
            前进();
            旋转();
            攻击();
        }
    }
    void 攻击()
    {
        if (目标 && Vector3.Distance(transform.position, 目标.position) < 攻击距离)
        {
            // Clearing this first keeps the attack from starting twice, since Update checks it
            // before calling 攻击 again.
            是否自由移动 = false;
            if (自爆物体)
            {
                // Detached so that destroying this object does not take the template with it.
                自爆物体.SetParent(null);
            }            
            StartCoroutine(自爆动画());
        }
    }
    void 旋转()
    {
        if (目标 == null)
        {
            return;
        }
        物体相关处理.转向目标_插值(transform, 目标.position, 旋转速度);
    }
    void 前进()
    {
        物体相关处理.移动_平移(transform, transform.up, 移动速度 * 属性.移速);
    }
    IEnumerator 自爆动画()
    {
        // The goal doubles x and y, while z becomes z + 1. A scale of (1,1,1) grows to (2,2,2).
        Vector3 大小 = transform.localScale * 2 - new Vector3(0, 0, transform.localScale.z - 1);
        // Eases toward the goal until within 0.05, then explodes.
        while (Vector3.Distance(this.transform.localScale, 大小) > 0.05f)
        {
            transform.localScale = Vector3.Lerp(this.transform.localScale, 大小, 0.05f * Time.deltaTime * 游戏设置.标准帧率);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        Transform go = Instantiate(自爆物体, this.transform.position, this.transform.rotation);
        // Activated here, so the template itself may stay inactive.
        go.gameObject.SetActive(true);
        自爆物体 = go;
        go.SetParent(null);
        Destroy(this.gameObject, 0.1f);
        yield return null;
    }
}
