/*
 * Drives a boss that chases its target and then fires volleys from five groups of emitter objects.
 * Each frame while 是否移动 is set, it eases toward the target; once inside 最小距离 it clears that flag
 * and picks one of four attack coroutines at random. Each attack sends the "攻击" message to the
 * child emitters of one group. When the attack ends, or at once if that group has no children, the
 * coroutine sets 是否移动 again. So movement and attacks take turns and never overlap.
 */
using System.Collections;
using UnityEngine;
public class 敌人AI_Boss_爬行者 : 敌人AI_基础
{
    [SerializeField] private Transform 发射器组1_父物体;
    [SerializeField] private Transform 发射器组2_父物体;
    [SerializeField] private Transform 发射器组3_父物体;
    [SerializeField] private Transform 发射器组4_父物体;
    [SerializeField] private Transform 发射器组5_父物体;
    [SerializeField] private float 最小距离 = 5;
    [Range(0, 1)]
    [SerializeField] private float 移动插值 = 0.05f;
    /// <summary>
    /// Movement gate: cleared when an attack starts and set again only by the attack coroutine, so
    /// Update cannot start a second attack while one is running.
    /// </summary>
    bool 是否移动 = true;
    bool 靠近目标;
    Transform[] 发射器组1;
    Transform[] 发射器组2;
    Transform[] 发射器组3;
    Transform[] 发射器组4;
    Transform[] 发射器组5;
    void Start()
    {
        初始化();
        // Start must fill these arrays before Update can reach 计算攻击, because every attack reads
        // its group's Length.
        发射器组1 = 过滤发射器组(发射器组1_父物体);
        发射器组2 = 过滤发射器组(发射器组2_父物体);
        发射器组3 = 过滤发射器组(发射器组3_父物体);
        发射器组4 = 过滤发射器组(发射器组4_父物体);
        发射器组5 = 过滤发射器组(发射器组5_父物体);
    }
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        if (是否移动)
        {
            if (Vector3.Distance(transform.position, 目标.position) < 最小距离)
            {
                靠近目标 = true;
            }
            else
            {
                靠近目标 = false;
            }
            // Scaling by deltaTime times 标准帧率 makes the blend frame-rate independent. At a frame
            // time of 1/标准帧率 the per-frame factor is exactly 移动插值.
            transform.position = Vector3.Lerp(transform.position, 目标.position, 移动插值 * Time.deltaTime * 游戏设置.标准帧率);
            物体相关处理.转向目标_插值(transform, 目标.position, 0.5f);
            if (靠近目标)
            {
                是否移动 = false;
                计算攻击();
            }
        }
    }
    /// <summary>
    /// Walks one random roll through a chain of chance bands. If the roll fits within 概率 it wins.
    /// Otherwise the band is subtracted so the next call tests the rest. For example, roll 25
    /// against 20 fails and leaves 5, which then passes the next band of 20.
    /// </summary>
    bool 判断攻击(ref int 随机值, int 概率)
    {
        if (随机值 <= 概率)
        {
            return true;
        }
        随机值 -= 概率;
        return false;
    }
    void 计算攻击()
    {
        // The roll is 0–99. Rolls 0–20 (21 values) pick attack 1, 21–40 and 41–60 pick attacks 2
        // and 3, and 61–99 (39 values) fall through to attack 4.
        int 随机值 = Random.Range(0, 100);
        if (判断攻击(ref 随机值, 20))
        {
            StartCoroutine(攻击方式1());
        }
        else if (判断攻击(ref 随机值, 20))
        {
            StartCoroutine(攻击方式2());
        }
        else if (判断攻击(ref 随机值, 20))
        {
            StartCoroutine(攻击方式3());
        }
        else
        {
            StartCoroutine(攻击方式4());
        }
    }
    IEnumerator 攻击方式1()
    {
        if (发射器组1.Length == 0)
        {
            是否移动 = true;
            yield break;
        }
        yield return new WaitForSeconds(0.5f);
        发射器组1[0].localEulerAngles = Vector3.zero;
        float time = 2;
        float 发射间隔 = 0.05f;
        float t = 0;
        // Steps in 0.03 s ticks over 2 s, about 67 ticks, turning emitter 0 a little on each tick.
        for (float i = 0; i < time; i += 0.03f)
        {
            t += 0.03f;
            // The step is 360 / (2 / 0.03), about 5.4 per tick, so the ticks add up to one full
            // turn over the loop.
            发射器组1[0].eulerAngles += 发射器组1[0].forward * (360 / (time / 0.03f));
            // t accumulates tick time and fires once it passes 0.05. With 0.03 ticks, t runs 0.03,
            // 0.06 (fire, then 0.01), 0.04, 0.07 (fire), and so on, roughly one shot per 0.05 s.
            if (t >= 发射间隔)
            {
                t -= 发射间隔;
                发射器组1[0].SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(0.03f);
        }
        yield return new WaitForSeconds(2);
        是否移动 = true;
        yield return null;
    }
    IEnumerator 攻击方式2()
    {
        if (发射器组2.Length == 0)
        {
            是否移动 = true;
            yield break;
        }
        yield return new WaitForSeconds(0.5f);
        // Snaps the whole boss to face the target before group 2 fires all at once, so the volley
        // points at the target.
        物体相关处理.立刻转向(transform, 目标.position);
        发射器组攻击(发射器组2);
        yield return new WaitForSeconds(5);
        是否移动 = true;
        yield return null;
    }
    IEnumerator 攻击方式3()
    {
        if (发射器组3.Length == 0)
        {
            是否移动 = true;
            yield break;
        }
        yield return new WaitForSeconds(3);
        发射器组攻击(发射器组3);
        yield return new WaitForSeconds(3);
        是否移动 = true;
        yield return null;
    }
    IEnumerator 攻击方式4()
    {
        if (发射器组4.Length == 0)
        {
            是否移动 = true;
            yield break;
        }
        // Fires group 4 one emitter at a time, 0.2 s apart, in child order.
        for (int i = 0; i < 发射器组4.Length; i++)
        {
            发射器组4[i].SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(3);
        是否移动 = true;
        yield return null;
    }
    IEnumerator 攻击方式5()
    {
        if (发射器组5.Length == 0)
        {
            是否移动 = true;
            yield break;
        }
        发射器组攻击(发射器组5);
        yield return new WaitForSeconds(5);
        是否移动 = true;
        yield return null;
    }
    Transform[] 过滤发射器组(Transform 父物体)
    {
        // Collects the direct children in hierarchy order; that order sets the firing order in
        // 攻击方式4.
        Transform[] 组 = new Transform[父物体.childCount];
        for (int i = 0; i < 组.Length; i++)
        {
            组[i] = 父物体.GetChild(i);
        }
        return 组;
    }
    void 发射器组攻击(Transform[] 发射器组)
    {
        for (int i = 0; i < 发射器组.Length; i++)
        {
            发射器组[i].SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
        }
    }
}
