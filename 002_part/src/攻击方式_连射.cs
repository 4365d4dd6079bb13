/*
 * Fires bursts of 弹幕数 bullets one at a time, 射击间隔 / 攻击速度 apart, and can wobble each shot's
 * direction by a 连射振动参数 mode. 攻击 runs a single burst through 连发弹幕. 连发弹幕_持续 repeats bursts, pausing
 * for 攻击间隔 scaled by the chip percentage and attack speed, and reports each burst to the weapon
 * slot. 生成子弹 is the shared step: it picks the angle, spawns and tags the bullet, and sends it a
 * chip-scaled copy of the damage parameters. 当前最大角 is shared across one burst and is reset to zero
 * before each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Wobble mode and maximum angle for a 连射 burst; the parameterless form means no wobble.
/// </summary>
public class 连射振动参数
{
    public 连射_振动方式类型 振动方式 { get; private set; }
    public float 最大角度 { get; private set; }
    public 连射振动参数()
    {
        振动方式 = 连射_振动方式类型.无;
        最大角度 = 0;
    }
    public 连射振动参数(连射_振动方式类型 振动方式, float 最大角度)
    {
        this.振动方式 = 振动方式;
        this.最大角度 = 最大角度;
    }
}

public class 攻击方式_连射 : 攻击方式
{
    public 连射振动参数 振动参数;
    [SerializeField] Transform 发射器;

    private 武器槽 槽 = null;
    public 芯片强化参数 芯片参数 = new 芯片强化参数();
    /// <summary>
    /// Spread for the increasing modes; it grows by 最大角度 / 弹幕数 after each shot of a burst.
    /// </summary>
    float 当前最大角;
    float 递增量;
    /// <summary>
    /// Euler angles of the most recent shot; modes not handled in 生成子弹 reuse this value.
    /// </summary>
    Vector3 角度;
    private float 攻击速度 = 1;
    public bool 持续;
    public Transform 子弹;
    public 伤害参数类型 类型;
    public int 伤害;
    public float 射击间隔;
    public int 弹幕数;
    public float 攻击间隔;
    public 阵营 阵营;
    public 连射_振动方式类型 振动方式;
    public float 最大角度;
    public 攻击方式_连射(Transform 子弹, float 射击间隔, int 弹幕数, float 攻击间隔, ref bool 启用, ref float 攻击速度, 伤害参数类 伤害参数, 连射振动参数 振动参数)
    {
        // Copies of the ref values at construction; only 连发弹幕_持续 refreshes them, and only when a
        // slot exists.
        this.持续 = 启用;
        this.攻击速度 = 攻击速度;
        this.子弹 = 子弹;
        this.阵营 = 伤害参数.阵营;
        this.射击间隔 = 射击间隔;
        this.弹幕数 = 弹幕数;
        this.攻击间隔 = 攻击间隔;
        this.伤害参数 = 伤害参数;
        this.振动方式 = 振动参数.振动方式;
        this.最大角度 = 振动参数.最大角度;
        this.递增量 = this.最大角度 / this.弹幕数;
        this.发射器 = 伤害参数.发射器;
        if (this.发射器)
        {
            if (this.发射器.parent)
            {
                if (this.发射器.parent.GetComponent<武器槽>())
                {
                    槽 = 发射器.parent.GetComponent<武器槽>();
                    芯片参数 = 槽.set芯片强化参数();
                }
            }
        }
    }
    /// <summary>
    /// 振动方式 and 最大角度 keep their field defaults.
    /// </summary>
    public 攻击方式_连射(Transform 子弹, float 射击间隔, int 弹幕数, float 攻击间隔, ref bool 启用, ref float 攻击速度, 伤害参数类 伤害参数)
    {
        this.持续 = 启用;
        this.攻击速度 = 攻击速度;
        this.子弹 = 子弹;
        this.阵营 = 伤害参数.阵营;
        this.射击间隔 = 射击间隔;
        this.弹幕数 = 弹幕数;
        this.攻击间隔 = 攻击间隔;
        this.伤害参数 = 伤害参数;
        this.发射器 = this.伤害参数.发射器;
        if (this.发射器)
        {
            if (this.发射器.parent)
            {
                if (this.发射器.parent.GetComponent<武器槽>())
                {
                    槽 = this.发射器.parent.GetComponent<武器槽>();
                    芯片参数 = 槽.set芯片强化参数();
                }
            }
        }
    }

    void Start()
    {
        if (伤害参数 == null)
        {
            伤害参数 = new 伤害参数类(伤害, 类型, transform, transform, null, 阵营);
            if (发射器)
            {
                伤害参数.发射器 = 发射器;
            }
            攻击速度 = 1;
        }

        if (发射器)
        {
            if (发射器.parent)
            {
                if (发射器.parent.GetComponent<武器槽>())
                {
                    槽 = 发射器.parent.GetComponent<武器槽>();
                    芯片参数 = 槽.set芯片强化参数();
                }
            }
        }

        // The repeating loop starts only if 持续 is already true at this point.
        if (持续)
        {
            StartCoroutine(连发弹幕_持续());
        }
    }

    public void 攻击()
    {
        递增量 = 最大角度 / 弹幕数;
        StartCoroutine(连发弹幕());
    }

    /// <summary>
    /// Every bullet of this burst spawns at the position and rotation captured before the first
    /// wait, even if the emitter moves. Each receives the shared 伤害参数 without chip scaling.
    /// </summary>
    public IEnumerator 连射弹幕_定点发射()
    {
        Vector3 pos = this.伤害参数.发射器.position;
        Quaternion rot = this.伤害参数.发射器.rotation;
        for (int i = 0; i < this.弹幕数; i++)
        {
            yield return new WaitForSeconds(this.射击间隔 / 攻击速度);
            Transform 子弹 = UnityEngine.Transform.Instantiate(this.子弹, pos, rot);
            子弹.gameObject.SetActive(true);
            播放音效(伤害参数.发射器);
            if (this.阵营 == 阵营.友方)
            {
                子弹.tag = "友方子弹";
            }
            else if (this.阵营 == 阵营.敌人)
            {
                子弹.tag = "敌人子弹";
            }
            子弹.SendMessage("设置子弹伤害", this.伤害参数);
        }
        yield return null;
    }
    public IEnumerator 连发弹幕()
    {
        // Restarting the spread at zero makes the first shot of the increasing modes fly straight.
        当前最大角 = 0;
        for (int i = 0; i < 弹幕数; i++)
        {
            // The wait comes before each shot, so the first bullet is delayed too; 3 bullets at
            // 0.2 s and speed 1 take 0.6 s.
            yield return new WaitForSeconds(射击间隔 / 攻击速度);
            生成子弹();
        }

        yield return null;

    }
    public IEnumerator 连发弹幕_持续()
    {
        if (槽)
        {
            yield return new WaitForSeconds(1);
        }

        while (true)
        {
            // With a slot, each cycle rereads 启用 and 攻击速度 from the 炮台基础 on the emitter, so
            // toggling or speeding up the turret takes effect at the next burst.
            if (槽)
            {
                this.持续 = this.发射器.GetComponent<炮台基础>().启用;
                this.攻击速度 = this.发射器.GetComponent<炮台基础>().攻击速度;
            }

            if(持续)
            {
                当前最大角 = 0;
                for (int i = 0; i < 弹幕数; i++)
                {
                    yield return new WaitForSeconds(射击间隔 / 攻击速度);
                    生成子弹();
                }

                炮台攻击事件 炮台攻击 = new 炮台攻击事件(发射器, this.子弹);
                if (槽)
                {
                    槽.SendMessage("事件", 炮台攻击, SendMessageOptions.DontRequireReceiver);
                }
            }

            // The pause follows the burst, so a cycle lasts the burst time plus this pause; zero
            // or non-positive values become 0.5 s.
            float t = 0;
            t = this.攻击间隔 * 芯片参数.攻击间隔百分百 / 100f / this.攻击速度;
            if (this.攻击间隔 == 0)
            {
                t = 0;
            }

            if (t <= 0f)
            {
                t = 0.5f;
            }
            yield return new WaitForSeconds(t);
        }

    }
    private void 播放音效(Transform 播放器)
    {
        if(播放器)
        {
            播放器.SendMessage("播放", SendMessageOptions.DontRequireReceiver);
        }
        
    }
    /// <summary>
    /// Picks the shot's Euler angles by 振动方式. For 递增随机角度 with 最大角度 30 and 5 bullets, the spread
    /// runs 0, 6, 12, 18, 24, so the last shot lands within ±12 degrees. The Perlin modes sample
    /// noise at the emitter's x position, so an emitter that stays at the same x gets the same
    /// offset on every shot.
    /// </summary>
    private void 生成子弹()
    {
        switch (振动方式)
        {
            case 连射_振动方式类型.无:
                角度 = 伤害参数.发射器.eulerAngles;
                break;
            case 连射_振动方式类型.随机角度:
                // The float Random.Range includes both ends.
                角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * UnityEngine.Random.Range(-最大角度 / 2, 最大角度 / 2);
                break;
            case 连射_振动方式类型.递增随机角度:
                角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * UnityEngine.Random.Range(-当前最大角 / 2, 当前最大角 / 2);
                当前最大角 += 最大角度 / 弹幕数;
                break;
            case 连射_振动方式类型.柏林噪声_随机角度:
                角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * 最大角度 * (Mathf.PerlinNoise(伤害参数.发射器.position.x, 0) - 0.5f);
                break;
            case 连射_振动方式类型.柏林噪声_递增随机角度:
                角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * 当前最大角 * (Mathf.PerlinNoise(伤害参数.发射器.position.x, 0) - 0.5f);
                当前最大角 += 最大角度 / 弹幕数;
                break;
            default:
                break;
        }

        Transform 子弹 = UnityEngine.Transform.Instantiate(this.子弹, 伤害参数.发射器.position, Quaternion.Euler(角度));
        子弹.gameObject.SetActive(true);
        播放音效(伤害参数.发射器);
        if (阵营 == 阵营.友方)
        {
            子弹.tag = "友方子弹";
        }
        else if (阵营 == 阵营.敌人)
        {
            子弹.tag = "敌人子弹";
        }

        // Same chip scaling as the scatter attack: (damage + 攻击力固定值) * 攻击力百分百 / 100, truncated.
        伤害参数类 子弹伤害参数 = new 伤害参数类(this.伤害参数);
        子弹伤害参数.伤害 = (int)((子弹伤害参数.伤害 + 芯片参数.攻击力固定值) * 芯片参数.攻击力百分百 / 100f);
        子弹.SendMessage("设置子弹伤害", 子弹伤害参数);
    }
}
