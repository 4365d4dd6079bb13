/*
 * Boss AI that hovers at a set distance from the player while sliding sideways, moving faster as
 * health drops. A rotating shield ring is rebuilt every 防护圈重启时间 seconds and every 33 to 49 s
 * switches between following the boss and the player. The ring spins faster and shrinks or grows
 * with the boss's health. A repeating rotating-fire skill pauses all movement while it runs, and
 * after 10 s a launcher object is switched on once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人AI_Boss_死神飞船 : 敌人AI_基础
{
    Transform player;

    /// <summary>
    /// 防护圈的参照物
    /// </summary>
    [SerializeField]
    Transform 防护圈参照;

    /// <summary>
    /// 保持距离的距离
    /// </summary>
    [SerializeField]
    float 保持距离_距离 = 10;

    /// <summary>
    /// 防护圈的重启时间
    /// </summary>
    [SerializeField]
    float 防护圈重启时间 = 100;

    /// <summary>
    /// 防护圈的基础旋转速度
    /// </summary>
    [SerializeField]
    float 防护圈基础旋转速度 = 60;

    /// <summary>
    /// 用于卡比时候展示的召唤(只为了表现的召唤飞机)
    /// </summary>
    [SerializeField]
    GameObject 小飞机发射器;

    /// <summary>
    /// 旋转发射槽
    /// </summary>
    [SerializeField]
    GameObject[] 旋转发射槽;

    #region 非序列化参数

    /// <summary>
    /// 防护圈的对象
    /// </summary>
    Transform 防护圈;


    /// <summary>
    /// Read from 属性 in Start, after 初始化; 基础移速 is needed because Update overwrites 属性.移速 every
    /// frame.
    /// </summary>
    float 基础移速;
    float 最大生命;

    //非符号化变量

    /// <summary>
    /// 将实际的防护圈按需要跟从
    /// </summary>
    Transform 防护圈跟随目标;

    //执行
    int 执行;

    /// <summary>
    /// 判断保持距离的过程的时间计算器
    /// </summary>
    float t;

    /// <summary>
    /// 当前的转速
    /// </summary>
    float 防护圈旋转速度 = 180;

    /// <summary>
    /// 当前的转向速度
    /// </summary>
    float 当前转向速度;

    /// <summary>
    /// 回血的时间间隔计数器
    /// </summary>
    float t1;

    /// <summary>
    /// 判断是否需要播放技能动画
    /// </summary>
    bool 技能_旋转射击中 = false;

    #endregion

    void Start()
    {

        // Rotation starts at the base speed until the first health change rescales it.
        防护圈旋转速度 = 防护圈基础旋转速度;
        player = 玩家状态.Player;
        初始化();
        基础移速 = 属性.移速;
        最大生命 = 属性.生命;

        // Set before the coroutines start, so the first cycle of 防护圈变化 switches the ring to follow
        // the player.
        防护圈跟随目标 = transform;

        // A zero delay builds the first ring immediately, then rebuilds it every 防护圈重启时间 seconds
        // (100 by default).
        InvokeRepeating("生成防护圈", 0, 防护圈重启时间);
        StartCoroutine(防护圈变化());
        StartCoroutine(技能_旋转射击());
        Invoke("召唤小飞机", 10);

    }

    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        保持距离();
        // Speed scales from the base at full health to double at zero; e.g. base 2 at 30% health
        // gives 2 × 1.7 = 3.4.
        属性.移速 = 基础移速 * (2 - 属性.生命 / 最大生命);

        防护圈移动();
    }

    /// <summary>
    /// 召唤小飞机的只用来卡比刷新
    /// </summary>
    private void 召唤小飞机()
    {
        小飞机发射器.SetActive(true);
    }

    private void 计算执行动作()
    {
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

    //保持一定距离
    private void 保持距离()
    {
        // While the skill runs the boss neither turns nor moves.
        if (技能_旋转射击中)
        {
            return;
        }
        t += Time.deltaTime;
        if (t > 10)
        {
            执行 = 0;
            t = 0;
        }
        物体相关处理.转向目标_角度(transform, 目标.position, 30);
        Vector3 保持距离的点 = Vector3.zero;
        // A point on the player-to-boss line, 保持距离_距离 from the cached player.
        保持距离的点 = player.position - (player.position - transform.position).normalized * 保持距离_距离;
        transform.position = Vector3.Lerp(transform.position, 保持距离的点 - new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f), 0), 0.1f * Time.deltaTime * 游戏设置.标准帧率);

        // Adds a sideways slide along the boss's local right axis at 移速 units per second, on top
        // of the eased move toward the hover point.
        transform.position += transform.right * 属性.移速 * Time.deltaTime;
    }

    //机型自我回血
    private void 回血()
    {
        if (属性.生命 < 最大生命)
        {
            // Heals 0.1% of current, not maximum, health; e.g. 4000 health heals 4.
            transform.SendMessage("生命回复", 属性.生命 * 0.001f, SendMessageOptions.DontRequireReceiver);
        }
    }

    //生成防护圈
    private void 生成防护圈()
    {
        StartCoroutine(重启防护圈());
    }

    /// <summary>
    /// 防护圈旋转移动
    /// </summary>
    private void 防护圈移动()
    {
        if (防护圈 == null)
        {
            return;
        }
        // The ring eases 2% of the way per standard frame toward its follow target, so it trails
        // behind.
        防护圈.position = Vector3.Lerp(防护圈.position, 防护圈跟随目标.position, 0.02f * Time.deltaTime * 游戏设置.标准帧率);
        Vector3 防护圈角度 = 防护圈.eulerAngles;
        防护圈角度 += new Vector3(0, 0, 1) * 防护圈旋转速度 * Time.deltaTime;
        // Adds this frame's spin about Z and wraps it with % 360, keeping x and y at zero.
        防护圈角度 = new Vector3(0, 0, 防护圈角度.z % 360);
        防护圈.eulerAngles = 防护圈角度;

    }

    /// <summary>
    /// 死神飞船的技能  旋转射击
    /// </summary>
    /// <returns></returns>
    private IEnumerator 技能_旋转射击()
    {
        // The first cast comes 30 to 60 s after spawn, and each later cast follows the same random
        // wait.
        yield return new WaitForSeconds(60 * UnityEngine.Random.Range(0.5f, 1f));
        while(true)
        {
            技能_旋转射击中 = true;
            // Six rounds, each firing every slot 0.5 s apart and then pausing 1 s; with 4 slots
            // one cast lasts 6 × (4 × 0.5 + 1) = 18 s.
            for(int i = 0;i<6;i++)
            {
                foreach (GameObject 发射槽 in 旋转发射槽)
                {
                    发射槽.transform.SendMessage("攻击");
                    yield return new WaitForSeconds(0.5f);
                }
                yield return new WaitForSeconds(1f);
            }
            技能_旋转射击中 = false;

            //等待60秒左右开始新的技能播放
            yield return new WaitForSeconds(60 * UnityEngine.Random.Range(0.5f, 1f));
        }

    }


    /// <summary>
    /// 重启防护圈,有一个特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator 重启防护圈()
    {
        // The old ring gets 0.3 s to play its end animation before it is destroyed and replaced.
        if(防护圈)
        {
            防护圈.GetComponent<Animator>().SetTrigger("结束 ");
        }
        yield return new WaitForSeconds(0.3f);
        if (防护圈)
        {
            Destroy(防护圈.gameObject);
        }
        // The new ring is cloned from the reference, parented to the boss and given the
        // reference's local scale.
        防护圈 = GameObject.Instantiate<Transform>(防护圈参照);
        防护圈.position = this.transform.position;
        防护圈.SetParent(this.transform);
        防护圈.localScale = 防护圈参照.localScale;
        防护圈.gameObject.SetActive(true);
        // Each rebuild makes the ring follow the boss again, whatever 防护圈变化 last chose.
        防护圈跟随目标 = this.transform;
    }

    /// <summary>
    /// 防护圈的周期变化
    /// </summary>
    /// <returns></returns>
    private IEnumerator 防护圈变化()
    {
        while (true)
        {
            // Each cycle toggles the ring between following the boss and following the player.
            if (防护圈跟随目标 == this.transform)
            {
                防护圈跟随目标 = player;
            }
            else
            {
                防护圈跟随目标 = this.transform;
            }

            // Below half health the ring plays its shrink trigger, otherwise its grow trigger.
            if(属性.生命< 最大生命/2)
            {
                if(防护圈)
                {
                    防护圈.transform.GetComponent<Animator>().SetTrigger("缩小");
                }
            }
            else
            {
                if(防护圈)
                {
                    防护圈.transform.GetComponent<Animator>().SetTrigger("放大");
                }
            }

            // With int arguments Random.Range excludes the maximum, so the wait is a whole 33 to
            // 49 s.
            float t = UnityEngine.Random.Range(33, 50);
            yield return new WaitForSeconds(t);
        }

    }

    /// <summary>
    /// 映射生命变化的接口
    /// </summary>
    /// <param name="参数">伤害参数</param>
    public void 生命变化(伤害参数类 参数)
    {
        // Between rebuilds, or before the first ring exists, a health change leaves the ring speed
        // unchanged.
        if (防护圈 == null)
        {
            return;
        }
        if (属性.生命 < 最大生命 / 2)
        {
            防护圈.transform.GetComponent<Animator>().SetTrigger("缩小");
        }
        else
        {
            防护圈.transform.GetComponent<Animator>().SetTrigger("放大");
        }
        // Spin scales from base at full health to double at zero; e.g. base 60 at 25% health gives
        // 60 × 1.75 = 105 degrees per second.
        防护圈旋转速度 = 防护圈基础旋转速度 * (2 - 属性.生命 / 最大生命);
    }
}
