/*
 * Keeps a Transform locked on the nearest tagged object within 半径 and, optionally, turns toward
 * it. Start sets the starting turn speed and schedules 持续寻找目标 every 频率 seconds, and that search
 * fills 目标 through 寻找目标. FixedUpdate then turns toward 目标 in the chosen 转向类型 mode and lets go of
 * it once it is 半径 or farther away. The search reads the shared creature lists from 生物列表 and the
 * 当前 field, which Start sets before the first search runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class 自动寻敌 : MonoBehaviour
{
    public enum 转向类型
    {
        插值旋转, 固定旋转,插值加速旋转,固定加速旋转,
    }
    [SerializeField]
    private float 频率 = 1f;    //每隔多久寻找一次目标
    [SerializeField]
    public 寻敌标签[] 寻敌Tag;
    [SerializeField]
    public float 半径 = 3;      //寻敌半径
    [SerializeField]
    private bool 是否转向到目标 = true;
    [SerializeField]
    private bool 是否只看一个目标 = true;
    [SerializeField]
    private bool 无目标角度归零 = true;

    [SerializeField]
    private 转向类型 转向 = 转向类型.插值加速旋转;

    [SerializeField]
    private float 固定旋转速度;
    [SerializeField]
    private float 固定旋转加速度 = 1;
    [SerializeField]
    private float 最大固定旋转速度 = 1;

    [SerializeField]
    private float 插值旋转速度;
    [SerializeField]
    private float 插值旋转加速度 = .1f;
    [SerializeField]
    private float 最大插值旋转速度 = 360;


    private Transform 当前;

    public Transform 目标;      //目标
    public Vector3 目标坐标;    //锁定目标时坐标
    protected float 距离;       //与目标的距离
    private float 当前旋转速度;

    /// <summary>
    /// In the two accelerating modes the speed starts at its base value and is raised through ref
    /// by the 物体相关处理 helpers. FixedUpdate puts it back to the base value whenever there is no
    /// target.
    /// </summary>
    protected void Start()
    {
        当前 = transform;
        switch (转向)
        {
            case 转向类型.固定旋转:
                break;
            case 转向类型.插值旋转:
                break;
            case 转向类型.插值加速旋转:
                当前旋转速度 = 插值旋转速度;
                break;
            case 转向类型.固定加速旋转:
                当前旋转速度 = 固定旋转速度;
                break;
            default:
                break;
        }

        // A zero or negative interval becomes 0.5 s. With a delay of 0, the first search runs at
        // once.
        if(频率<=0) { 频率 = 0.5f; }
        InvokeRepeating("持续寻找目标", 0, 频率);
    }

    protected void FixedUpdate()
    {
        if (是否转向到目标&&目标)
        {
            距离 = Vector3.Distance(transform.position, 目标.position);
            // Range is checked on every physics step, so a target that moves out is released here
            // and the next scheduled search can find a new one.
            if (距离>= 半径)
            {
                目标 = null;
                return;
            }


            switch (转向)
            {
                case 转向类型.固定旋转:
                    物体相关处理.转向目标_角度(transform, 目标.position, 固定旋转速度);
                    break;
                case 转向类型.插值旋转:
                    物体相关处理.转向目标_插值(transform, 目标.position, 插值旋转速度);
                    break;
                case 转向类型.插值加速旋转:
                    物体相关处理.转向目标_角度_插值加速(ref 当前旋转速度, 最大插值旋转速度, 插值旋转加速度, transform, 目标.position);
                    break;
                case 转向类型.固定加速旋转:
                    物体相关处理.转向目标_角度_匀加速(ref 当前旋转速度, 最大固定旋转速度, 固定旋转加速度, transform, 目标.position);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // This branch also runs while a target is held if 是否转向到目标 is false, and in that case
            // range is not checked.
            switch (转向)
            {
                case 转向类型.固定旋转:
                    break;
                case 转向类型.插值旋转:
                    break;
                case 转向类型.插值加速旋转:
                    当前旋转速度 = 插值旋转速度;
                    break;
                case 转向类型.固定加速旋转:
                    当前旋转速度 = 固定旋转速度;
                    break;
                default:
                    break;
            }
            if (无目标角度归零)
            {
                transform.localEulerAngles += transform.forward * 物体相关处理.转向角度_2D(transform.localEulerAngles, Vector3.zero, 20f);
            }
            
        }
    }

    /// <summary>
    /// With 是否只看一个目标 set, a held target is kept until FixedUpdate releases it. Otherwise every tick
    /// searches again and may switch targets.
    /// </summary>
    private void 持续寻找目标()
    {
        if (目标==null)
        {
            目标 = 寻找目标();
        }
        else
        {
            if (!是否只看一个目标)
            {
                目标 = 寻找目标();
            }
        }
    }


    public 自动寻敌(float 半径, 寻敌标签[] 寻敌Tag, Transform 当前)
    {
        this.半径 = 半径;
        this.寻敌Tag = 寻敌Tag;
        this.当前 = 当前;
    }

    public 自动寻敌()
    {
    }

    /// <summary>
    /// 最近距离 starts at 半径 and is shared across all tags, so the result is the single nearest object
    /// over every list, strictly closer than 半径. Example: with 半径 3 and enemies at 2.5 and then
    /// 1.0, the first becomes the target and the second replaces it.
    /// </summary>
    public Transform 寻找目标()
    {
        Transform 目标 = null;
        List<Transform> 群体 = null;
        
        Vector3 自身 = 当前.position;  //计算距离
        float 最近距离 = 半径;
        foreach (var 标签 in 寻敌Tag)
        {
            // Tags equal to the enum's default value are skipped.
            if (标签 == default(寻敌标签))
            {
                continue;
            }
            switch (标签)
            {
                case 寻敌标签.友方:
                    群体 = 生物列表.脚本.友方列表;
                    // The list's priority entry is the starting result when no earlier tag gave
                    // one. It is returned even when it lies outside the radius, as long as nothing
                    // in the list is nearer.
                    if (目标 == null) { 目标 = 生物列表.脚本.友方最优先; }
                    break;
                case 寻敌标签.Player:
                    群体 = 生物列表.脚本.友方列表;
                    if (目标 == null) { 目标 = 生物列表.脚本.友方最优先; }
                    break;
                case 寻敌标签.建筑:
                    群体 = 生物列表.脚本.建筑列表;
                    break;
                case 寻敌标签.敌人:
                    群体 = 生物列表.脚本.敌人列表;
                    if (目标 == null) { 目标 = 生物列表.脚本.敌人最优先; }
                    break;
                default:
                    break;
            }
            // Null or destroyed entries are removed from the shared list itself. i steps back so
            // the element that slides into slot i is not skipped.
            for (int i = 0; i < 群体.Count; i++)
            {
                if (群体[i] == null)
                {
                    群体.Remove(群体[i]);
                    i--;
                    continue;
                }
                float 距离 = Vector3.Distance(自身, 群体[i].position);
                if (距离 < 最近距离)
                {
                    目标 = 群体[i];
                    最近距离 = 距离;
                }
            }
        }
        return 目标;
    }

    /// <summary>
    /// Snaps 当前 so that its up axis points at 目标 in the XY plane; a null target resets the rotation
    /// to zero.
    /// </summary>
    public void 旋转到目标(Transform 当前, Transform 目标)
    {
        if (目标 == null)
        {
            当前.eulerAngles = Vector3.zero;
            return;
        }

        Vector3 dir = (目标.position - 当前.position).normalized;
        dir = new Vector3(dir.x, dir.y, 0);

        当前.eulerAngles = Quaternion.FromToRotation(Vector3.up, dir - new Vector3(0, 0, dir.z)).eulerAngles;
    }
}
