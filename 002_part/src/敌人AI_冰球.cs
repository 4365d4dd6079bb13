/*
 * Runs an ice-ball enemy that grows over time and chooses among three behaviours. Update picks one
 * coroutine whenever 攻击过程 is clear; that coroutine clears the flag again when it finishes. A
 * repeating 寻找目标 updates both the target and the dash point pos. The size field 体型 rises by 0.1
 * every 5 s and sets the odds in Update. It also sets how big each ball is drawn and how many
 * balls its splits and death spawn. Spawned balls copy this object's name. 集体攻击 uses that shared
 * name to find its group. While a coroutine sets the scale itself, 自动修改大小 stops Update from
 * overriding it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class 敌人AI_冰球 : 敌人AI_基础
{
    [SerializeField] private Transform 召唤物;
    [SerializeField] private float 攻击长度 = 3;
    [SerializeField] private float 集体攻击半径 = 6;
    [SerializeField] private float 集体攻击推力 = 5;
    Vector3 pos;
    float 体型;
    /// <summary>
    /// With 最大体型 2, most of the ratios below read 体型 as a fraction of 2.
    /// </summary>
    float 最大体型 = 2;
    bool 攻击过程 = false;
    int 攻击方式 = 1;
    bool 自动修改大小 = true;
    private Transform par;
    /// <summary>
    /// Sets up its own fields instead of calling 初始化, so target refresh runs through 寻找目标, which
    /// also rebuilds pos, rather than the base 自动寻敌.
    /// </summary>
    private void Start()
    {
        // Spawned and released balls are parented under the object named "敌人组", so it must exist
        // when Start runs.
        par = GameObject.Find("敌人组").transform;
        属性 = transform.GetComponent<敌人属性>();
        目标 = 玩家状态.Player;
        寻敌 = new 自动寻敌(寻敌半径, 标签, transform);
        InvokeRepeating("自动销毁", 5, 3);
        InvokeRepeating("寻找目标", 0, 寻敌频率);
        InvokeRepeating("增大", 5, 5);
    }
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        if (!攻击过程 && 目标)
        {
            攻击过程 = true;
            // Split chance is (体型 − 0.6) / 2.6. At 体型 0.6 or less it never splits; at 体型 1 the
            // chance is about 15%.
            if (UnityEngine.Random.Range(0, 最大体型 * 1.3f) < 体型 - 最大体型 * 0.3f)
            {
                StartCoroutine(自爆增生());
            }
            else if (体型 / 最大体型 > 0.2f && UnityEngine.Random.Range(0, 20) < 1)
            {
                StartCoroutine(集体攻击());
            }
            else
            {
                StartCoroutine(横冲直撞());
            }
        }
        if (自动修改大小)
        {
            // Eases the scale toward (体型 + 1) × 1.4 in x and y with z held at 1. For example, 体型 0
            // gives 1.4 and 体型 1 gives 2.8.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(体型 + 1, 体型 + 1, 0) * 1.4f + new Vector3(0, 0, 1), 1 * Time.deltaTime);
        }
    }
    void 增大()
    {
        体型 += 0.1f;
        // The cast truncates, so under 10 health heals nothing.
        属性.生命回复((int)(属性.生命 * 0.1f));
    }
    IEnumerator 横冲直撞()
    {
        // Dashes toward pos for 90% of one target-refresh period, turning to face the target each
        // step.
        for (float time = 0; time < 寻敌频率 * 0.9f; time += Time.deltaTime)
        {
            if (!目标)
            {
                break;
            }
            寻敌.旋转到目标(this.transform, 目标);
            this.transform.position = Vector3.Lerp(this.transform.position, pos, 0.05f * 属性.移速 * Time.deltaTime * 游戏设置.标准帧率);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // The rest after a dash grows with size. At 体型 1 it is 2 × 0.5 × 0.8–1, so 0.8–1 s.
        yield return new WaitForSeconds(2 * (体型 / 最大体型) * UnityEngine.Random.Range(0.8f, 1f));
        攻击过程 = false;
        yield return null;
    }
    IEnumerator 集体攻击()
    {
        // This ball is in its own overlap result and is left out of the group.
        Collider[] 碰撞 = Physics.OverlapSphere(this.transform.position, 集体攻击半径);
        List<Transform> 集体 = new List<Transform>();
        自动修改大小 = false;
        for (int i = 0; i < 碰撞.Length; i++)
        {
            Transform 碰撞物体 = null;
            if (碰撞[i])
            {
                碰撞物体 = 碰撞[i].transform;
                // Group members are found by sharing this object's name, which every spawned ball
                // is given.
                if (碰撞物体.name == this.transform.name && 碰撞物体 != this.transform)
                {
                    集体.Add(碰撞物体);
                }
            }
        }
        if (集体.Count > 0)
        {
            for (int i = 0; i < 集体.Count; i++)
            {
                // Members' own AI is switched off and they are parented here, so they cannot start
                // their own behaviour while held.
                集体[i].GetComponent<敌人AI_冰球>().enabled = false;
                集体[i].SetParent(this.transform);
            }
            // A 10 s timeline. For 0–2 s it pulls members in and grows. Until 5.5 s it drifts
            // toward the target. In the next frame it launches the members. The frame after that,
            // it releases them. It then idles to 10 s.
            for (float time = 0; time < 10; time += Time.deltaTime)
            {
                if (time < 2)
                {
                    for (int i = 0; i < 集体.Count; i++)
                    {
                        if (集体[i])
                        {
                            集体[i].position = Vector3.Lerp(集体[i].position, this.transform.position, 0.1f);
                        }
                    }
                    this.transform.localScale += Vector3.one * Time.deltaTime;
                }
                else if (time < 5.5f && 目标)
                {
                    this.transform.position = Vector3.Lerp(this.transform.position, 目标.position, 0.02f);
                }
                else if (time < 6)
                {
                    for (int i = 0; i < 集体.Count; i++)
                    {
                        if (集体[i] && 目标)
                        {
                            // Each member flies at speed 集体攻击推力 toward the target, offset by up to
                            // ±2 in x and y so the shots spread.
                            集体[i].GetComponent<Rigidbody>().velocity = ((目标.position + new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f))) - this.transform.position).normalized * 集体攻击推力;
                        }
                    }
                    // Jumping time forward makes the launch, and then the release below, run for
                    // exactly one frame each.
                    time = 6;
                }
                else if (time < 7)
                {
                    for (int i = 0; i < 集体.Count; i++)
                    {
                        if (集体[i])
                        {
                            集体[i].GetComponent<敌人AI_冰球>().enabled = true;
                        }
                        if (集体[i])
                        {
                            集体[i].SetParent(par);
                        }
                    }
                    time = 7;
                }
                yield return new WaitForSeconds(Time.deltaTime);
            }
        }
        自动修改大小 = true;
        攻击过程 = false;
        yield return null;
    }
    IEnumerator 自爆增生()
    {
        // Split count is 2 + truncated 体型 × 4, and the pre-split size is (1 + 体型) × 1.5. At 体型 1
        // that is 6 children and a size of 3.
        int 增生数 = 2 + (int)(体型 * 4);
        float size = (1 + 体型) * 1.5f;
        自动修改大小 = false;
        for (float i = 0; i < 5; i += Time.deltaTime)
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(size, size, 1), 0.1f);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        for (int i = 0; i < 增生数; i++)
        {
            Transform 子敌人 = Instantiate(召唤物);
            子敌人.position = this.transform.position;
            // The integer division spaces children evenly. Six children get 0, 60, 120 … degrees;
            // seven get steps of 51.
            子敌人.eulerAngles = new Vector3(0, 0, 360 / 增生数 * i);
            子敌人.GetComponent<Rigidbody>().velocity = 子敌人.up * 3;
            // Copying the name makes these children eligible as 集体攻击 members of one another.
            子敌人.name = this.transform.name;
            子敌人.SetParent(par);
        }
        // Unity destroys the object only at the end of the frame, so the flag resets below still
        // run.
        Destroy(this.gameObject);
        攻击过程 = false;
        自动修改大小 = true;
        yield return null;
    }
    void 寻找目标()
    {
        目标 = 寻敌.寻找目标();
        if (!目标)
        {
            目标 = 玩家状态.Player;
            if (!目标) return;
        }
        pos = 目标.position - transform.position;
        float 长度 = 攻击长度 * 体型/2;
        // The dash point is 攻击长度 along the flat direction to the target, plus random jitter of
        // ±攻击长度 × 体型 / 2. With 攻击长度 3 and 体型 1, the jitter is ±1.5.
        pos = new Vector3(pos.x, pos.y, 0).normalized * 攻击长度 + transform.position + new Vector3(UnityEngine.Random.Range(-长度, 长度), UnityEngine.Random.Range(-长度, 长度),0);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == 寻敌标签.Player.ToString())
        {

        }
        else if (other.tag == 寻敌标签.友方.ToString())
        {

        }
    }
    public void 敌人死亡()
    {
        // The count is (体型/2 − 0.4) / 0.2, truncated. Below 体型 of about 1.2 it comes out at 0 or
        // less, the loop does not run and no division by it happens.
        int 数量 = (int)((体型 / 最大体型 - 0.4f) / 0.2f);
        for (int i = 0; i < 数量; i++)
        {
            Transform 子敌人 = Instantiate(召唤物);
            子敌人.position = this.transform.position;
            子敌人.eulerAngles = new Vector3(0, 0, 360 / 数量 * i);
            子敌人.GetComponent<Rigidbody>().velocity = 子敌人.up * 3;
            子敌人.name = this.transform.name;
            子敌人.SetParent(par);
        }
    }
}
