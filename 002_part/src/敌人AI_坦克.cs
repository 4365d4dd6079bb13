/*
 * Runs a tank enemy that approaches to within range and then strafes and fires bursts. A repeating
 * 获取坐标 either sets 目标坐标 to the target's position or, inside 攻击距离, clears it to Vector3.zero. Here,
 * zero means "in range, hold position". Update moves according to that state. Moving also clears
 * the coordinate once the tank gets close enough. A separate repeating 攻击 aims the emitter and
 * starts a 攻击方式_连射 burst whenever the target is within range.
 */
using UnityEngine;
public class 敌人AI_坦克 : 敌人AI_基础
{
    [SerializeField] private Transform 发射器;
    [SerializeField] private Transform 子弹;
    [SerializeField] private int 伤害 = 5;
    [SerializeField] private float 射击间隔 = 0.2f;
    [SerializeField] private int 弹幕数 = 1;
    [SerializeField] private 伤害参数类型 类型;
    [SerializeField] private float 攻击距离 = 2;
    [SerializeField] private float 目标刷新间隔 = 3;
    [SerializeField] private float 攻击间隔;
    [SerializeField] private float 移动速度;
    bool  启用 = true;
    float 攻击速度 = 1;
    Transform player;
    private 攻击方式_连射 连射;
    Vector3 目标坐标;
    void Start()
    {
        初始化();
        player = 玩家状态.Player;
        // Without an assigned emitter, shots originate from the tank itself.
        if (发射器 == null)
        {
            发射器 = transform;
        }
        // Built once in Start from the serialized fire settings, so later inspector changes to
        // them do not reach it.
        连射 = new 攻击方式_连射(子弹, 射击间隔, 弹幕数, 攻击间隔, ref 启用, ref 攻击速度, new 伤害参数类(伤害, 类型, 发射器, transform, transform, 阵营.敌人));
        InvokeRepeating("获取坐标", 0, 目标刷新间隔);
        InvokeRepeating("攻击", 0, 攻击间隔);
    }
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        移动();
        if (目标坐标 != Vector3.zero)
        {
            物体相关处理.转向目标_插值(transform, 目标坐标, 0.5f);
        }
    }
    void 获取坐标()
    {
        // Out of range: record where to go and snap the body to face there.
        if (Vector3.Distance(transform.position, 目标.position) > 攻击距离)
        {
            目标坐标 = 目标.position;
            Vector3 角度 = (目标.position - transform.position).normalized;
            transform.eulerAngles = Quaternion.FromToRotation(Vector3.up, 角度).eulerAngles;
        }
        else
        {
            目标坐标 = Vector3.zero;
        }
    }
    void 移动()
    {
        // Stuns from the base class's 被控制 clear this, freezing movement but not firing.
        if (!是否自由移动)
        {
            return;
        }
        if (目标坐标 == Vector3.zero)
        {
            // Closer than 40% of range it backs away along −up; otherwise it circles sideways
            // along +right. Both speeds scale with the square of 属性.移速.
            if (Vector3.Distance(transform.position, 目标.position) < 攻击距离 * 0.4f)
            {
                transform.position += transform.up * Time.deltaTime * 移动速度 * 属性.移速 * 0.15f * 属性.移速 * -1;
            }
            else
            {
                transform.position += transform.right * Time.deltaTime * 移动速度 * 属性.移速 * 属性.移速 * 0.1f;
            }
        }
        else if (Vector3.Distance(transform.position, 目标坐标) > 攻击距离 * 0.7f)
        {
            transform.position = Vector3.Lerp(transform.position, 目标坐标, 移动速度 * 属性.移速 * 属性.移速 * Time.deltaTime * 0.1f);
        }
        else
        {
            目标坐标 = Vector3.zero;
            Vector3 角度 = (目标.position - transform.position).normalized;
            transform.eulerAngles = Quaternion.FromToRotation(Vector3.up, 角度).eulerAngles;
        }
    }
    void 攻击()
    {
        // Fires only in range, turning just the emitter so the body's facing is left alone.
        if (Vector3.Distance(transform.position, 目标.position) < 攻击距离)
        {
            Vector3 角度 = (目标.position - transform.position).normalized;
            发射器.eulerAngles = Quaternion.FromToRotation(Vector3.up, 角度).eulerAngles;
            StartCoroutine(连射.连发弹幕());
        }
    }
}
