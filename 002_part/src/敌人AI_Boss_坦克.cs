/*
 * Tank boss AI that drives toward its target until within 攻击范围, then stops and launches a cannon
 * or missile attack coroutine. 移动状态 blocks both movement and new attacks while an attack plays,
 * and 火炮攻击 and 导弹攻击 act as cooldown flags. Each flag is set back to true by its own coroutine once
 * the cooldown ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人AI_Boss_坦克 : 敌人AI_基础
{
    /// <summary>
    /// 发射机枪的四个发射器
    /// </summary>
    [SerializeField]
    Transform[] 机枪发射器;

    /// <summary>
    /// 发射导弹的发射器
    /// </summary>
    [SerializeField]
    Transform 导弹发射器;

    /// <summary>
    /// 发射火炮的发射器
    /// </summary>
    [SerializeField]
    Transform 火炮发射器;

    /// <summary>
    /// 导弹攻击的冷却时间
    /// </summary>
    [SerializeField]
    float 导弹攻击冷却 = 3;

    /// <summary>
    /// 火炮攻击的冷却时间
    /// </summary>
    [SerializeField]
    float 火炮攻击冷却 = 2;

    /// <summary>
    /// 可以攻击到的最大距离
    /// </summary>
    [SerializeField]
    float 攻击范围 = 5;

    /// <summary>
    /// 敌机的动画播放
    /// </summary>
    Animator anim;

    /// <summary>
    /// 与目标的距离变量
    /// </summary>
    float 距离;
    
    /// <summary>
    /// 当前的转向速度
    /// </summary>
    float 当前转向速度;

    /// <summary>
    /// 当前的移动速度
    /// </summary>
    float 当前移动速度;
    /// <summary>
    /// 判断移动状态
    /// </summary>
    bool 移动状态 = true;

    /// <summary>
    /// 能否进行导弹攻击
    /// </summary>
    bool 导弹攻击 = true;

    /// <summary>
    /// 能否进行火炮攻击
    /// </summary>
    bool 火炮攻击 = true;

    void Start()
    {
        anim = transform.GetComponent<Animator>();
        初始化();
    }

    void Update()
    {
        if(!目标)
        {
            目标 = 玩家状态.Player;
        }
        if (目标)
        {
            // Without a target, 距离 keeps its last value and still steers the choice below.
            距离 = Vector3.Distance(transform.position,目标.position);
        }
        // In range the speeds are zeroed, so movement accelerates from rest after the attack ends.
        if(距离<攻击范围)
        {
            攻击选择();
            当前转向速度 = 0;
            当前移动速度 = 0;
        }
        else
        {
            移动();
        }
    }
    
    /// <summary>
    /// 敌机的移动方法
    /// </summary>
    private void 移动()
    {
        if(!移动状态)
        {
            return;
        }
        // Target turn rate 150 and target speed 3; the speed-up step scales with 属性.移速. The
        // current speeds are passed by ref so the helpers' changes carry to the next frame.
        float 转向角度 = 150;
        float 移动速度 = 3;
        if (目标)
        {
            物体相关处理.转向目标_角度_插值加速(ref 当前转向速度,转向角度, 0.1f, transform, 目标.position);
        }
        物体相关处理.移动_平移_插值加速(ref 当前移动速度, 移动速度, 0.1f * 属性.移速, transform, transform.up);
    }

    private void 攻击选择()
    {
        if(!移动状态)
        {
            return;
        }
        // The cannon has priority; the missile starts only while the cannon is cooling down. Each
        // attack clears 移动状态 at once, so later frames do not start overlapping coroutines.
        if(火炮攻击)
        {
            StartCoroutine(攻击方式_火炮());
            return;
        }
        if(导弹攻击)
        {
            StartCoroutine(攻击方式_导弹());
            return;
        }
    }

    private IEnumerator 攻击方式_火炮()
    {
        移动状态 = false;
        火炮攻击 = false;
        while (true)
        {
            if(目标)
            {
                // The loop turns toward the target until the helper returns true, and only then
                // fires. If the target is lost first, both flags are restored and nothing fires.
                if (物体相关处理.转向目标_角度(this.transform, 目标.position, 200))
                {
                    break;
                }
            }
            else
            {
                移动状态 = true;
                火炮攻击 = true;
                yield break;
            }
            // Waiting Time.deltaTime seconds yields for about one frame per turning step.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        anim.SetBool("攻击_火炮", true);
        火炮发射器.SendMessage("攻击",SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);
        anim.SetBool("攻击_火炮",false);
        // Movement resumes before the cooldown ends, so in range the missile can start during the
        // cannon cooldown.
        移动状态 = true;
        yield return new WaitForSeconds(火炮攻击冷却);
        火炮攻击 = true;
        yield return null;
    }

    private IEnumerator 攻击方式_导弹()
    {
        移动状态 = false;
        导弹攻击 = false;
        anim.SetBool("攻击_导弹", true);
        // One second of wind-up before the missile fires, then 3 s holding the animation, so the
        // tank stays locked for 4 s in all.
        yield return new WaitForSeconds(1);
        导弹发射器.SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(3);
        anim.SetBool("攻击_导弹",false);
        移动状态 = true;
        yield return new WaitForSeconds(导弹攻击冷却);
        导弹攻击 = true;
        yield return null;
    }

    private void 攻击方式_机枪()
    {
        // Sends 攻击 to each machine-gun launcher in array order; a launcher with no receiver is
        // ignored.
        for (int i = 0; i < 机枪发射器.Length; i++)
        {
            机枪发射器[i].SendMessage("攻击",SendMessageOptions.DontRequireReceiver);
        }
    }
}
