/*
 * Drives a boss that turns toward the player every frame and moves forward along its local up
 * axis, while a chain of coroutines picks its attacks. Start caches the player and the attribute
 * component, then calls 计算攻击 once. Each attack coroutine ends with a 10-second pause and calls
 * 计算攻击 again, so the attacks run as one self-restarting sequence.
 */
using System.Collections;
using UnityEngine;

public class 敌人AI_Boss_航母 : 敌人AI_基础
{
    [SerializeField]
    float 旋转速度 = 0.02f;
    [SerializeField]
    float 移动速度 = 30f;

    [SerializeField]
    固定点刷新参数 召唤大飞机参数;

    [SerializeField]
    Transform 导弹;
    [SerializeField]
    Transform[] 导弹发射器;

    [SerializeField]
    攻击无人机控制器 无人机控制器;

    Transform player;

    敌人刷新_生成 召唤大飞机;

    void Start()
    {
        player = 玩家状态.Player;
        属性 = transform.GetComponent<敌人属性>();
        召唤大飞机 = new 敌人刷新_生成(召唤大飞机参数);
        计算攻击();
    }

    void 计算攻击()
    {
        // The index returned for the weights 30, 20, 20 selects the case. Any other index starts
        // no coroutine, which ends the attack cycle.
        switch(工具.计算概率(new int[] { 30, 20, 20 }))
        {
            case 0:
                StartCoroutine(攻击方式_召唤大飞机());
                return;
            case 1:
                StartCoroutine(攻击方式_导弹());
                break;
            case 2:
                StartCoroutine(攻击方式_召唤无人机());
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        移动();
    }

    void 移动()
    {
        Vector3 dir = (player.position - transform.position).normalized;

        // Removing dir's z component keeps the rotation in the XY plane. The lerp step scales with
        // deltaTime times 游戏设置.标准帧率, so the turn rate does not depend on frame rate.
        transform.rotation = Quaternion.Lerp(
            transform.rotation,
            Quaternion.FromToRotation(Vector3.up, dir - new Vector3(0f, 0f, dir.z)),
            旋转速度 * Time.deltaTime * 游戏设置.标准帧率);

        transform.position += transform.up * 属性.移速 * 移动速度 * Time.deltaTime;
    }

    IEnumerator 攻击方式_召唤大飞机()
    {
        // All 波次 spawn coroutines start in the same frame, not one after another.
        for(int i = 0; i < 召唤大飞机参数.波次; i++)
        {
            StartCoroutine(召唤大飞机.生成());
        }
        yield return new WaitForSeconds(10f);
        计算攻击();
    }

    IEnumerator 攻击方式_导弹()
    {
        int 发射波次 = 3;
        float 发射间隔 = 0.5f;
        // One instance is shared by every missile, and its 发射器 is overwritten for each launcher
        // just before the message is sent.
        伤害参数类 伤害参数 = new 伤害参数类(100, 伤害参数类型.火伤害, null, transform, 玩家状态.Player, 阵营.敌人);
        // With 4 launchers this fires 12 missiles and spends 1.5 s before the 10 s pause.
        for (int i = 0; i < 发射波次; i++)
        {
            foreach (var 发射器 in 导弹发射器)
            {
                伤害参数.发射器 = 发射器;
                Transform go = Instantiate(导弹, 发射器.position, Quaternion.identity);
                go.gameObject.SetActive(true);
                go.SendMessage("设置子弹伤害", 伤害参数, SendMessageOptions.DontRequireReceiver);
                go.GetComponent<子弹_空对地导弹>().目标 = 玩家状态.Player;
            }
            yield return new WaitForSeconds(发射间隔);
        }
        yield return new WaitForSeconds(10f);
        计算攻击();
    }

    IEnumerator 攻击方式_召唤无人机()
    {
        // Ten drones at 0.5 s each take about 5 s before the 10 s pause.
        int 召唤数量 = 10;
        float 召唤间隔 = 0.5f;

        for (int i = 0; i < 召唤数量; i++)
        {
            无人机控制器.生成();
            yield return new WaitForSeconds(召唤间隔);
        }
        yield return new WaitForSeconds(10f);
        计算攻击();
    }
}
