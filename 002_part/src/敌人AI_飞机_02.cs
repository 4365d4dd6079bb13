/*
 * Controls an enemy that steers toward a periodically sampled copy of the target position and
 * fires every emitter child on a timer. Start collects the children of 发射器组_父物体 and schedules 刷新坐标
 * and 攻击 with InvokeRepeating. Update picks approach or sideways drift from the distance to the
 * sampled point, while 攻击 checks the live distance. Vector3.zero marks "no target".
 */
using System.Collections.Generic;
using UnityEngine;

public class 敌人AI_飞机_02 : 敌人AI_基础
{
    [SerializeField]
    private float 攻击距离 = 5;
    [SerializeField]
    private float 移动速度_插值 = 0.3f;
    [SerializeField]
    private float 移动速度 = 2f;
    [SerializeField]
    private float 攻击频率 = 3;
    [SerializeField]
    private float 刷新坐标频率 = 1;
    [SerializeField]
    private float 转向速度_插值 = 0.5f;
    [SerializeField]
    private Transform 发射器组_父物体;
    private List<Transform> 发射器组;
    private float 距离;
    private float 实时距离;
    private Vector3 目标坐标;

    // Start is called before the first frame update
    void Start()
    {
        初始化();
        目标 = 玩家状态.Player;
        发射器组 = new List<Transform>();
        for (int i = 0; i < 发射器组_父物体.childCount; i++)
        {
            发射器组.Add(发射器组_父物体.GetChild(i));
        }

        InvokeRepeating("刷新坐标", 0,刷新坐标频率);
        InvokeRepeating("攻击", 0, 攻击频率);
    }

    // Update is called once per frame
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        // 距离 uses the sampled point, so movement lags the target by up to 刷新坐标频率 seconds; 实时距离
        // only gates attacks.
        距离 = Vector3.Distance(transform.position, 目标坐标);
        if (目标 != null)
        {
             实时距离 = Vector3.Distance(transform.position, 目标.position);
        }
        // Approaches until inside 70% of 攻击距离, e.g. with 5 it drifts sideways only within 3.5.
        if (距离 > 攻击距离 * 0.7f)
        {
            前进();
        }
        else
        {
            移动_摇摆();
        }
        转向();
    }
    /// <summary>
    ///   刷新目标坐标;
    /// </summary>
    void 刷新坐标()
    {
        if (目标 == null)
        {
            目标坐标 = Vector3.zero;
            return;
        }
        目标坐标 = 目标.position;
    }

    void 攻击()
    {
        Debug.Log("攻击");
        if (!是否自由移动 || 实时距离>攻击距离)
        {
            return;
        }
        for (int i = 0; i < 发射器组.Count; i++)
        {
            if (发射器组[i] == null)
            {
                // Destroyed emitters are dropped, and i-- stops the element that shifts into slot
                // i from being skipped.
                发射器组.RemoveAt(i);
                i--;
                continue;
            }
            // Each emitter handles its own "攻击" message; emitters without a receiver are ignored.
            发射器组[i].SendMessage("攻击",SendMessageOptions.DontRequireReceiver);
        }
    }

    void 前进()
    {
        if (目标坐标 != Vector3.zero)
        {
            物体相关处理.移动_插值(transform, 目标坐标, 移动速度_插值 * 0.01f *属性.移速);
        }
        if (目标坐标 != Vector3.zero)
        {
            物体相关处理.转向目标_插值(transform, 目标坐标, 0.03f);
        }
    }

    void 移动_摇摆()
    {
        物体相关处理.移动_平移(transform, transform.right, 移动速度*属性.移速);
    }

    void 转向()
    {
        if (目标坐标 != Vector3.zero)
        {
            物体相关处理.转向目标_插值(transform, 目标坐标,转向速度_插值);
        }
    }
}
