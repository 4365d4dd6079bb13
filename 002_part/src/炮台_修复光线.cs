/*
 * Repair-beam turret: scans a sphere of 半径 for the most injured friendly unit or the player, draws
 * a LineRenderer to it and heals it every 治疗间隔. Healing continues while the target stays in range
 * and below full health. The scan reschedules itself every one to two seconds, but only while no
 * target is held. 结束治疗 clears the target and scans again.
 */
using UnityEngine;

public class 炮台_修复光线 : 炮台基础
{
    [SerializeField] float 半径 = 10;
    [SerializeField] float 寻找频率 = 1;

    [SerializeField] float 治疗间隔 = 1;
    [SerializeField] float 治疗值 = 10;


    Transform 目标;
    友方属性 目标属性;
    LineRenderer 线条;
    bool 寻敌中 = false;
    float time;
    void Start()
    {
        // Adds a LineRenderer when none exists, then marks itself 友方.
        base.Start();
        if(!transform.GetComponent<LineRenderer>())
        {
            this.gameObject.AddComponent<LineRenderer>();
            
        }
        线条 = transform.GetComponent<LineRenderer>();
        transform.tag = "友方";
        寻找目标();

    }

    void Update()
    {
        动作();
    }
    private void 寻找目标()
    {
        // Returning here skips the Invoke below, so the rescan chain pauses while a target is
        // held.
        if(目标 != null)
        {
            return;
        }
        if(寻敌中)
        {
            return;
        }
        寻敌中 = true;
        Collider[] 碰撞器 = Physics.OverlapSphere(transform.position, 半径);

        // Starting at 1 means full-health units are never picked.
        float 最低生命值百分比 = 1;
        Transform 最近目标 = null;
        foreach (var 碰撞体 in 碰撞器)
        {
            if(碰撞体.tag == "友方")
            {
                if(碰撞体.transform.GetComponent<友方属性>())
                {
                    友方属性 属性 = 碰撞体.transform.GetComponent<友方属性>();
                    float 百分比 = (float)(属性.生命) / (属性.最大生命);
                    if(百分比 < 最低生命值百分比)
                    {
                        最近目标 = 碰撞体.transform;
                        最低生命值百分比 = 百分比;
                    }
                }
            }
            else if(碰撞体.tag == "Player")
            {
                float 百分比 = (float)(int)玩家状态.生命 / (int)玩家状态.最大生命;
                if (百分比 < 1)
                {
                    // The player's ratio is discounted by 10% in the comparison but stored
                    // undiscounted: with a friendly at 0.5 already picked, a player at 0.55 wins
                    // because 0.495 < 0.5.
                    if(百分比 * 0.9f < 最低生命值百分比)
                    {
                        最近目标 = 碰撞体.transform;
                        最低生命值百分比 = 百分比;
                    }
                }
                
            }
        }
        目标 = 最近目标;
        if(目标)
        {
            if(目标.tag == "友方")
            {
                目标属性 = 目标.transform.GetComponent<友方属性>();
            }
            else
            {
                目标属性 = null;
            }
            
        }
        寻敌中 = false;


        // The next scan comes after 1 to 2 seconds.
        Invoke("寻找目标", Random.Range(0, 1f) + 1);

    }

    private void 治疗目标()
    {
        物体相关处理.立刻转向(transform, 目标.position);
        // Attack speed scales the heal timer; 攻击速度 2 heals twice as often.
        time += Time.deltaTime * 攻击速度;
        线条.SetPosition(0, transform.position);
        线条.SetPosition(1, 目标.position);
        线条.enabled = true;

        if(time > 治疗间隔)
        {
            time = 0;
            if(目标.tag == "友方")
            {
                if (目标属性.生命 < 目标属性.最大生命)
                {
                    // Healing is 治疗值 times the player's attack bonus, truncated: 10 and 1.5 give
                    // 15.
                    目标属性.生命回复((int)(治疗值 * (float)玩家状态.攻击力加成));
                }
                else
                {
                    // A fully healed target is dropped and a new scan starts at once.
                    结束治疗();
                }
            }
            else if(目标.tag == "Player")
            {
                if((int)玩家状态.生命 < (int)玩家状态.最大生命)
                {
                    玩家状态.回复_生命((int)(治疗值 * (float)玩家状态.攻击力加成));
                }
                else
                {
                    结束治疗();
                }
            }


           
           

        }

    }

    private void 结束治疗()
    {
        目标 = null;
        time = 0;
        线条.enabled = false;
        寻找目标();
    }
    private void 动作()
    {
        if (目标)
        {
            if (Vector3.Distance(transform.position, 目标.position) < 半径)
            {
                治疗目标();
            }
            else
            {
                结束治疗();
            }
        }
        else if ((object)目标 != null)
        {
            // The held target was destroyed; the rescan stopped while it was held.
            结束治疗();
        }
    }

    public new void 初始化()
    {
       
    }


}
