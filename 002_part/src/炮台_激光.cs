/*
 * Laser turret: finds targets on a timer, then charges for 准备时间 seconds while turning toward a
 * target in range. It then fires a beam, drawn by the LineRenderer, whose length follows a
 * raycast. Damage goes through a 子弹属性 component at most once per 伤害频率, and after 持续时间 of firing
 * the beam cools down for 攻击频率. All counters run faster with 攻击速度. In multiplayer only the
 * controlling client searches and uploads each target; other clients receive it through 网络_炮台攻击.
 */
using UnityEngine;


public class 炮台_激光 : 炮台基础
{
    LineRenderer MylineRenderer;

    [SerializeField] float 攻击半径;

    [SerializeField] float 持续时间;

    [SerializeField] 寻敌标签[] 寻敌标签;
    [SerializeField] float 推力;

    [SerializeField] GameObject obj准备;
    [SerializeField] GameObject obj发射;
    [SerializeField] GameObject obj伤害;

    [SerializeField] float 伤害频率 = 0.2f;
    [SerializeField] float 攻击频率 = 3f;
    [SerializeField] float 寻敌频率 = 1;

    [SerializeField] AudioClip 蓄力音效;
    [SerializeField] AudioClip 射线音效;

    private float 准备时间 = 2;
    private float 发射时间 = 0.5f;

    private 自动寻敌 寻敌;
    private 子弹属性 攻击判定;
    private 播放音效 音效;
    private 客户端.物体网络同步组件 网络;
    void Awake()
    {
        // May be null; 寻找目标 then skips the ownership check.
        网络 = transform.GetComponent<客户端.物体网络同步组件>();
    }


    private void Start()
    {
        base.Start();
        音效 = transform.GetComponent<播放音效>();
        寻敌 = new 自动寻敌(攻击半径, this.寻敌标签, base.transform);
        MylineRenderer = transform.GetComponent<LineRenderer>();
        // The beam's damage is judged by this added 子弹属性, with parameters built from the
        // serialized 伤害, 类型 and 阵营.
        攻击判定 = gameObject.AddComponent<子弹属性>();
        攻击判定.伤害参数 = new 伤害参数类(伤害, 类型, gameObject.transform, 玩家状态.Player, null ,阵营);

        // Searches immediately, then every 寻敌频率 seconds.
        InvokeRepeating("寻找目标", 0, 寻敌频率);

    }

    public new void 初始化()
    {
       
    }

    float time = 0;

    float 当前攻击距离;

    float 攻击间隔;
    float 攻击冷却;
    void Update()
    {
        if (启用)
        {
            bool 可攻击 = false;

            

            // 攻击间隔 is the damage-tick countdown, refilled to 伤害频率 by 射线获取长度.
            if (攻击间隔 > 0)
            {
                攻击间隔 -= Time.deltaTime * 攻击速度;
            }
            // While cooling down nothing fires, 可攻击 stays false and the beam resets below.
            if (攻击冷却 > 0)
            {
                攻击冷却 -= Time.deltaTime * 攻击速度;
            }
            else if (目标 && Vector3.Distance(目标.position, transform.position) < 攻击半径)
            {
                
                // time starts at 0 and only grows: the first 准备时间 seconds charge, then the beam fires.
                time += Time.deltaTime * 攻击速度;

                可攻击 = true;

                // The charge time 准备时间 is not counted; a 持续时间 of zero means the beam never cools down.
                if (time - 准备时间 > 持续时间 && 持续时间 != 0)
                {
                    攻击冷却 = 攻击频率;
                }

                if (time < 准备时间)
                {
                    // 准备

                    准备();
                    obj准备.SetActive(true);
                    obj伤害.SetActive(false);
                    obj发射.SetActive(false);

                    音效.播放(蓄力音效);

                }
                else
                {
                    // 发射
                    float 命中距离 = 射线获取长度();
                    if(当前攻击距离 < 命中距离)
                    {
                        // The beam grows toward the hit distance by a fraction 0.3 * deltaTime *
                        // 标准帧率 per frame (0.3 when the frame rate equals 标准帧率) and snaps shorter
                        // at once.
                        当前攻击距离 = Mathf.Lerp(当前攻击距离, 命中距离, 0.3f * Time.deltaTime * 游戏设置.标准帧率);
                    }
                    else
                    {
                        当前攻击距离 = 命中距离;
                    }
                    
                    发射();
                    音效.播放(射线音效);
                }

            }
            

           

            // With no target, the target out of range or the turret cooling down, the charge is
            // cleared, the line collapses and all effects are hidden.
            if (可攻击 == false)
            {
                // 无法攻击
                time = 0;
                当前攻击距离 = 0;
                MylineRenderer.SetPosition(0, transform.position + transform.up * 0.2f);
                MylineRenderer.SetPosition(1, transform.position + transform.up * 0.2f);

                obj准备.SetActive(false);
                obj伤害.SetActive(false);
                obj发射.SetActive(false);
                音效.全部停止();
            }
        }
        
    }

    private void 准备()
    {

        寻敌.旋转到目标(this.transform, 目标);

        // During the charge the line collapses to a point 0.2 units along up.
        MylineRenderer.SetPosition(0, transform.position + transform.up * 0.2f);
        MylineRenderer.SetPosition(1, transform.position + transform.up * 0.2f);
    }


    private void 发射()
    {
        
        
        Vector3 起点 = (transform.position + transform.up * 0.2f);
        Vector3 终点 = (transform.position + transform.up * 当前攻击距离);

        MylineRenderer.SetPosition(0, 起点);
        MylineRenderer.SetPosition(1, 终点);

    }


    /// <summary>
    /// Runs on the InvokeRepeating timer. When a network component exists, only the client
    /// controlling this turret searches. In multiplayer (玩家ID above 0) the result is uploaded.
    /// </summary>
    private void 寻找目标()
    {

        //同步锁
        if(网络 != null)
        if(!网络.是否为主角控制())
        {
            return;
        }


        
        目标 = 寻敌.寻找目标();

        if(客户端.多人游戏控制模块.脚本.玩家ID > 0)
        {
            网络_上传_炮台攻击(目标);
        }


    }

    /// <summary>
    /// Sends the turret and target identities only when a target exists and carries a network sync
    /// component.
    /// </summary>
    private void 网络_上传_炮台攻击(Transform 目标)
    {
        if(目标 == null)
        {
            return;
        }
        客户端.物体网络同步组件 同步组件 = 目标.GetComponent<客户端.物体网络同步组件>();
        if(同步组件 != null)
        {
            Protocol.Dto.激光类攻击数据 消息 = new Protocol.Dto.激光类攻击数据();
            消息.炮台 = 网络.工具_获取物体基础数据();
            消息.目标 = 同步组件.工具_获取物体基础数据();
            // The receiver matches these message codes; keep them in step with the handler for
            // 激光类攻击数据.
            客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(Protocol.Code.OpCode.游戏模块, Protocol.Code.物体操作.炮台攻击, 消息));
        }
    }
    /// <summary>
    /// Receiving side: syncs the turret's data and adopts the named target; if that target is not
    /// found locally, the current one is kept.
    /// </summary>
    public void 网络_炮台攻击(object o)
    {
        Protocol.Dto.激光类攻击数据 消息 = o as Protocol.Dto.激光类攻击数据;
        if(消息 != null)
        {
            客户端.物体网络同步组件.网络_同步数据(消息.炮台);
            Transform 目标 = 客户端.物体网络同步组件.工具_寻找网络物体(消息.目标);
            if(目标 != null)
            {
                this.目标 = 目标;
            }
        }
        
    }
  
    /// <summary>
    /// Turns to the target and raycasts along up within 攻击半径 against the given layer mask. Returns
    /// the hit distance, or 攻击半径 when nothing is hit.
    /// </summary>
    private float 射线获取长度()
    {
        
        寻敌.旋转到目标(transform, 目标);



        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.up, out hit, 攻击半径, 0b100000000000))
        {
            // Damage is judged only once the tick countdown has run out. The effect objects then
            // show a hit marker at the hit point, or only the firing effect.
            if(攻击间隔 <= 0)
            {
                攻击间隔 = 伤害频率;
                if(攻击判定.判断攻击(hit.transform, 目标.position, 推力))
                {
                    obj准备.SetActive(false);
                    obj伤害.SetActive(true);
                    obj发射.SetActive(true);
                    obj伤害.transform.position = hit.point;
                    
                }
                else
                {
                    obj准备.SetActive(false);
                    obj伤害.SetActive(false);
                    obj发射.SetActive(true);
                }
            }
            

            return Vector3.Distance(transform.position, hit.point);
        }

        obj准备.SetActive(false);
        obj伤害.SetActive(false);
        obj发射.SetActive(true);
        return 攻击半径;
    }




}
