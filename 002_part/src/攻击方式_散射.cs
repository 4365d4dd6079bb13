/*
 * Fires fans of bullets from an emitter transform, either once through 攻击 or repeatedly through
 * the 散射弹幕_持续 loop. The constructor or Start fills in the emitter and damage parameters and, when
 * the emitter's parent holds a 武器槽, the chip bonuses. Every shot copies the damage parameters,
 * applies those bonuses and hands the copy to the new bullet. Between volleys the loop waits for
 * 攻击间隔 scaled by the chip percentage and the attack speed, and it reports each volley to the slot
 * as a 炮台攻击事件.
 */
using System.Collections;
using UnityEngine;



public class 攻击方式_散射 : 攻击方式
{
    public 攻击方式_散射(Transform 子弹, int 散射角度, int 弹幕数, float 攻击间隔, 伤害参数类 伤害参数, ref bool 启用, ref float 攻击速度, 散射方式类型 散射方式 = 散射方式类型.随机)
    {
        // 持续 and 攻击速度 take the values behind the ref arguments at this moment; later changes to
        // the caller's variables do not reach this object.
        this.持续 = 启用;
        this.攻击速度 = 攻击速度;
        this.攻击间隔 = 攻击间隔;
        this.子弹 = 子弹;
        this.阵营 = 伤害参数.阵营;

        this.伤害参数 = 伤害参数;
        this.角度 = 散射角度;
        this.弹幕数 = 弹幕数;
        this.散射方式 = 散射方式;
        this.发射器 = this.伤害参数.发射器;

        // Chip bonuses are read here once; Start looks up the slot again.
        if(this.发射器.parent.GetComponent<武器槽>())
        {
            槽 = this.发射器.parent.GetComponent<武器槽>();
            芯片参数 = 槽.set芯片强化参数();
        }
    }
    public ref bool get持续()
    {
        return ref 持续;
    }

    void Start()
    {
        // With no emitter assigned, the object's own transform fires.
        if (发射器 == false)
        {
            发射器 = transform;
        }

        if (伤害参数 == null)
        {
            伤害参数 = new 伤害参数类(伤害, 类型, transform, transform, null, 阵营);

            if (发射器)
            {
                伤害参数.发射器 = 发射器;
            }

        }
        else
        {
            // A supplied 伤害参数 is redirected to fire from this object's transform.
            伤害参数.发射器 = transform;
        }

        if(发射器)
        {
            if(发射器.parent)
            {
                if(发射器.parent.GetComponent<武器槽>())
                {
                    槽 = 发射器.parent.GetComponent<武器槽>();
                    芯片参数 = 槽.set芯片强化参数();
                }
            }
        }
        

        StartCoroutine(散射弹幕_持续());
    }

    public void 自动攻击(bool 持续)
    {
        this.持续 = 持续;
    }
    public void 攻击()
    {
        散射弹幕_单次();
    }
    public void 散射弹幕_单次()
    {
        播放音效(伤害参数.发射器);
        for (int i = 0; i < 弹幕数; i++)
        {
            // Integer half-angle: 45 gives 22.
            int 散射半角 = 角度 / 2;
            Vector3 偏转角度 = Vector3.zero;
            switch (散射方式)
            {
                case 散射方式类型.随机:
                    // Unity's integer Random.Range excludes the upper bound, so with 45 the offset
                    // lies in -22..21.
                    偏转角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * Random.Range(-散射半角, 散射半角);
                    break;
                case 散射方式类型.平均:
                    // Each bullet takes the middle of its equal share of 角度, so the fan is centred on the
                    // aim (integer division: 45° and 3 bullets give -15, 0, 15; one bullet flies straight).
                    偏转角度 = 伤害参数.发射器.eulerAngles + 伤害参数.发射器.forward * (-散射半角 + 角度 / 弹幕数 * i + 角度 / 弹幕数 / 2);
                    break;
                default:
                    break;
            }

            // In the default case 偏转角度 stays zero, so only the emitter's up vector feeds the Euler
            // angles.
            Transform 子弹 = UnityEngine.Transform.Instantiate(this.子弹, 伤害参数.发射器.position, Quaternion.Euler(伤害参数.发射器.up + 偏转角度));
            子弹.gameObject.SetActive(true);
            // Camps other than 友方 and 敌人 keep the prefab's tag.
            if (阵营 == 阵营.友方)
            {
                子弹.tag = "友方子弹";
            }
            else if (阵营 == 阵营.敌人)
            {
                子弹.tag = "敌人子弹";
            }
            // Each bullet gets its own copy, so chip scaling never compounds on this.伤害参数: base
            // 10, fixed 5 and percent 120 give (10+5)*120/100 = 18, truncated to int.
            伤害参数类 子弹伤害参数 = new 伤害参数类(this.伤害参数);
            子弹伤害参数.伤害 = (int)((子弹伤害参数.伤害 + 芯片参数.攻击力固定值) * 芯片参数.攻击力百分百 / 100f);
            // SendMessage with the default option expects a 设置子弹伤害 receiver on the bullet.
            子弹.SendMessage("设置子弹伤害", 子弹伤害参数);
            
        }
    }
    public IEnumerator 散射弹幕_持续()
    {
        // Turrets in a slot wait one second before their first volley.
        if (槽)
        {
            yield return new WaitForSeconds(1f);
        }

        while (true)
        {
            if(持续)
            {
                散射弹幕_单次();
                炮台攻击事件 炮台攻击 = new 炮台攻击事件(发射器, this.子弹);
                if(槽)
                {
                    槽.SendMessage("事件", 炮台攻击, SendMessageOptions.DontRequireReceiver);
                }
            }
            
            float t = 0;
            // Example: 攻击间隔 1, 攻击间隔百分百 80 and 攻击速度 2 give 1*80/100/2 = 0.4 s.
            t = this.攻击间隔 * 芯片参数.攻击间隔百分百 / 100f / this.攻击速度;


            if (this.攻击间隔 == 0)
            {
                t = 0;
            }

            // A zero 攻击间隔 or a non-positive result falls back to a 0.5 s pause, so the loop never
            // fires every frame.
            if(t <= 0f)
            {
                t = 0.5f;
            }
            yield return new WaitForSeconds(t);
        }
    }

    private void 播放音效(Transform 播放器)
    {
        播放器.SendMessage("播放", SendMessageOptions.DontRequireReceiver);
    }

    

    #region 字段
    [SerializeField] Transform 发射器;

    private 武器槽 槽 = null;
    public 芯片强化参数 芯片参数 = new 芯片强化参数();
    private float 攻击速度 = 1;
    public bool 持续;
    public Transform 子弹;
    public 伤害参数类型 类型;
    public int 伤害;
    public int 弹幕数;
    public float 攻击间隔;
    public 阵营 阵营;
    public int 角度;
    public 散射方式类型 散射方式;
    #endregion


}
