/*
 * Holds the player's combat stats as static obscured values that any script can read or change,
 * while the single MonoBehaviour instance in 脚本 handles the per-run reset, leveling, timed
 * regeneration and death. Start fills the level table before 状态初始化, then schedules regeneration
 * every second, stat refresh and a 2D clamp. Damage enters through 生命变化, is scaled by 困难等级, then
 * goes through 生命变化_最终, which may heal or end in 玩家死亡. Weapon and passive-item counts live in
 * dictionaries that are rebuilt each run. When 玩家ID is above zero, healing and damage are also
 * sent to the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Protocol;
using Protocol.Code;
using Protocol.Dto;
using CodeStage.AntiCheat.ObscuredTypes;

public class 玩家状态 : MonoBehaviour {

//==================================
//=        玩家常用属性和参数          
//==================================
    public static ObscuredFloat 城市威胁度 = 0;
	/// <summary>
	/// Changed by 困难等级变化, and used to scale incoming damage in 生命变化.
	/// </summary>
	public static ObscuredInt 困难等级 = 1;
	public static ObscuredInt 等级 = 1;
	public static ObscuredInt 经验 = 0;
	public static ObscuredFloat 伤害免疫 = 0f;  //不为0，伤害递减(伤害=伤害 * (1 - 伤害免疫))

    /// <summary>
    /// These initial values hold only until Start calls 状态初始化, which resets them, for example
    /// setting 最大生命 to 150 and then to the loaded 机型's 基础生命.
    /// </summary>
    public static ObscuredInt 最大生命 = 2000;
	public static ObscuredInt 最大护盾 = 80;
	public static ObscuredInt 最大能量 = 100;
    public static ObscuredInt 能量 = 100;
	public static ObscuredInt 能量生成 = 10;	

	public static ObscuredInt 生命 = 150;
	public static ObscuredFloat 生命回复率 = 1f;
    public static ObscuredInt 护盾 = 80;
	public static ObscuredInt 材料 = 9999;

	public static ObscuredFloat 移动速度 = 1f;
	public static ObscuredFloat 攻击力加成 = 0f;

	public static ObscuredInt 生命回复 = 0;
	public static ObscuredInt 护盾回复 = 0;
	public static ObscuredFloat 护盾回复冷却 = 5f;
	/// <summary>
	/// Drops by one on each 自动回复 tick, and shield regeneration waits until it reaches zero. 生命变化
	/// resets it to 护盾回复冷却 on every hit.
	/// </summary>
	private static float 当前护盾回复冷却 = 0f;

	public static ObscuredInt 最大道具数量 = 50;
	public static ObscuredInt 当前道具数量 = 0;

    public static ObscuredFloat 攻击速度 = 1;
    public static Transform Player;
    
//==========================================
//=         武器和道具的数量，在战局中保存         
//==========================================
    public static Dictionary<int, ObscuredInt> 玩家道具 = new Dictionary<int, ObscuredInt>();
    /// <summary>
    /// Maps each passive item ID to the one object spawned for it, so later stack changes message
    /// that object instead of spawning another.
    /// </summary>
    private static Dictionary<int, Transform> 被动道具追踪 = new Dictionary<int, Transform>();
    /// <summary>
    /// This stays null until 状态初始化 runs.
    /// </summary>
    public static Dictionary<int, ObscuredInt> 玩家武器;


//=================================
//=              通讯和时间         
//=================================
    public static ObscuredFloat 游戏时间 = 0;
    

//===============================
//=            死亡重生             
//===============================
    private bool 玩家已死亡 = false;
    [SerializeField]
    private Animator 死亡界面;
    /// <summary>
    /// A value of -1 means no respawn is running, and the 防御模式 death branch uses it to refuse a
    /// second countdown.
    /// </summary>
    private int 重生倒计时 = -1;

//==================================
//=       属性增减，玩家控制     
//================================== 
    private Dictionary<int, 玩家升级类> 升级 = new Dictionary<int, 玩家升级类>();
    public static 属性加成类 玩家属性加成; 
    
//==============================
//=           脚本参照           
//==============================
    public static 玩家状态 脚本;
    /// <summary>
    /// Sets the static references in Awake, so other scripts can reach the player from their own
    /// Start.
    /// </summary>
    private void Awake()
    {
        脚本 = this;
        Player = gameObject.transform;
    }
//==================================
//=         当前游戏时间       
//==================================
    private void Update() {
        游戏时间 += Time.deltaTime;
    }

//==============================
//=             开始           
//==============================
    void Start()
    {
        // Order matters: 状态初始化 calls 等级属性设置, which indexes the 升级 table, so that lookup would
        // throw if the table were still empty.
        设置升级();
        状态初始化();
        // 自动回复 treats each call as one second, because the regeneration amounts and the shield
        // cooldown both change by a fixed amount per tick.
        InvokeRepeating("自动回复",0,1f);
        InvokeRepeating("刷新属性",0,游戏设置.属性刷新频率);
        InvokeRepeating("强制2D",0,0.5f);
    }

    private void 强制2D()
    {
        物体相关处理.强制2D(transform);
    }

//==============================
//=         战斗中状态初始化       
//==============================  
	public void 状态初始化()
    {
        // Resets all per-run statics, the weapon slots and the item maps, so a new run does not
        // inherit the previous one.
        城市威胁度 = 0;
		困难等级 = 1;
		等级 = 1;
		经验 = 0;
		伤害免疫 = 0f;

		最大生命 = 150;
		最大护盾 = 80;
		最大能量 = 100;
		能量 = 100;
		能量生成 = 10;

		生命 = 150;
		护盾 = 80;
		材料 = 1;

		移动速度 = 1f;
		攻击力加成 = 0f;

		生命回复 = 0;
		护盾回复 = 0;
		护盾回复冷却 = 5f;
		当前护盾回复冷却 = 0f;

		最大道具数量 = 50;
		当前道具数量 = 0;

        游戏时间 = 0;

        玩家道具 = new Dictionary<int, ObscuredInt>();
        玩家武器 = new Dictionary<int, ObscuredInt>();

        // Destroys the objects spawned for the last run's passive items before replacing the map,
        // so they do not stay in the scene.
        foreach(KeyValuePair<int, Transform> 追踪项 in 被动道具追踪)
        {
            Destroy(追踪项.Value.gameObject);
        }
        被动道具追踪 = new  Dictionary<int, Transform>();
        
        武器槽.主武器槽 = new List<武器槽>();
        武器槽.僚机武器槽 = new List<武器槽>();
        
        // At this point 等级 is 1 and life and shield are at their maximum (150 and 80), so nothing
        // is missing and the stats become the level-1 row. The 机型 values just below then override
        // both maximums.
        等级属性设置();

        机型参数类 参数 = 字典.机型[加载机型.加载机型ID];
        玩家属性加成 = new 属性加成类(参数.基础生命, 参数.基础护盾, 参数.基础移速, 参数.基础攻击力, 参数.基础最大能量, 参数.基础能量生成);
        最大生命 = 参数.基础生命;
        生命 = 最大生命;
        最大护盾 = 参数.基础护盾;
        护盾 = 最大护盾;


        重生倒计时 = -1;
        玩家已死亡 = false;
        操作.是否移动 = 0;

        // 游戏结束 and the 防御模式 death branch remove this entry, and 重生中 adds it back.
        生物列表.脚本.友方列表.Add(transform);
    }

	/// <summary>
	/// The threat value wraps by one step per call. From 95, a change of +10 gives 105, which
	/// becomes 5 and raises 困难等级 by one. A change of +250 from 0 still moves only one step, leaving
	/// 150.
	/// </summary>
	public static void 城市威胁度变化(float 变化量)
	{
		城市威胁度 += 变化量;
		if(城市威胁度 >= 100f)
		{
			城市威胁度 -= 100f;
			困难等级变化(1);
		}
		if(城市威胁度 <= -100f)
		{
			城市威胁度 += 100f;
			困难等级变化(-1);
		}
	}
	public static void 困难等级变化(int val)
	{
        
		困难等级 += val;
		// The sync message is sent only when the multiplayer controller exists and its 玩家ID is
		// above zero.
		if (客户端.多人游戏控制模块.脚本 && 客户端.多人游戏控制模块.脚本.玩家ID > 0)
		{
			困难等级信息 信息 = new 困难等级信息();
			信息.困难等级 = 困难等级;
			客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(OpCode.游戏模块, 玩家操作.困难等级同步, 信息));
		}
		// These checks test for equality, so a change that jumps past 20 or 37 skips that
		// achievement check.
		if(困难等级 == 20)
		{
            成就_奔跑吧风暴雨燕 成就 = new 成就_奔跑吧风暴雨燕();
            成就.成就判断();
		}
        if (困难等级 == 37)
        {
            成就_老白也触及不到的高度 成就 = new 成就_老白也触及不到的高度();
            成就.成就判断();
        }
        验证系统.验证难度(val);
	}


    /// <summary>
    /// Each row gives the level, the experience needed for the next level, max life and max shield.
    /// 检测是否升级 stops at level 11, so row 11's experience value is never read.
    /// </summary>
    private void 设置升级()
    {
        //1级初始为80护盾+150生命，11级为最大
        升级.Add(1, new 玩家升级类(1, 10000, 150, 80));
        升级.Add(2, new 玩家升级类(2, 20000, 230, 120));
        升级.Add(3, new 玩家升级类(3, 30000, 310, 160));
        升级.Add(4, new 玩家升级类(4, 40000, 400, 200));
        升级.Add(5, new 玩家升级类(5, 50000, 500, 240));
        升级.Add(6, new 玩家升级类(6, 50000, 600, 300));
        升级.Add(7, new 玩家升级类(7, 50000, 700, 300));
        升级.Add(8, new 玩家升级类(8, 50000, 800, 300));
        升级.Add(9, new 玩家升级类(9, 50000, 900, 300));
        升级.Add(10, new 玩家升级类(10, 50000, 1000, 300));
        升级.Add(11, new 玩家升级类(11, 50000, 1100, 300));
    }
	private void 等级属性设置()
	{
        // Missing life and shield carry over instead of being refilled. At level 1 with 100/150
        // life, reaching level 2 sets the maximum to 230 and life to 180.
        int 生命差 = 最大生命 - 生命;
        int 护盾差 = 最大护盾 - 护盾;
        最大生命 = 升级[等级].生命;
        最大护盾 = 升级[等级].护盾;
        生命 = 最大生命 - 生命差;
        护盾 = 最大护盾 - 护盾差;
    }
    public static void 回复_生命(int 回复量)
    {
        // Zero or negative amounts, or full life, do nothing. The amount is scaled by 生命回复率, and
        // the event and popup show the scaled value even when the cap trims it: at 140/150,
        // healing 20 reports 20 but adds only 10.
        if (回复量 <= 0 || 生命 >= 最大生命) { return; }
        回复量 = (int)(生命回复率 * 回复量);
        生命 += 回复量;
        //触发治疗事件
        触发事件.执行事件(new 事件_生命回复(回复量));
        if (生命 > 最大生命)
        {
            生命 = 最大生命;
        }
        // The value is negated so the popup shows healing rather than damage.
        伤害显示_生成.生成(-回复量, 伤害参数类型.无, 玩家状态.Player.position);
        // Position is sent multiplied by 100, along with the life value after healing.
        if (客户端.多人游戏控制模块.脚本.玩家ID > 0)
        {
            坐标数据 玩家位置 = new 坐标数据(Player.transform.position.x * 100, Player.transform.position.y * 100, Player.transform.position.z * 100);
            伤害显示数据 伤害数据 = new 伤害显示数据();
            伤害数据.物体类型 = 物体类型.玩家;
            伤害数据.玩家ID = 客户端.多人游戏控制模块.脚本.玩家ID;
            伤害数据.伤害 = -回复量;
            伤害数据.伤害类型 = 伤害参数类型.无;
            伤害数据.当前生命值 = 生命;
            伤害数据.最大生命值 = 最大生命;
            伤害数据.位置 = 玩家位置;
            客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(OpCode.游戏模块, 玩家操作.伤害显示, 伤害数据));
        }

    }

    public static int 生命变化(伤害参数类 参数)
    {
        伤害参数类 伤害参数 = new 伤害参数类(参数);
        // At 困难等级 5, a base hit of 100 adds (int)(100 × (1 + 25 × 0.02) + 5) = 155, so the damage
        // becomes 255.
        伤害参数.伤害 += (int)(伤害参数.伤害 * (1 + 困难等级 * 困难等级 * 0.02f) + 困难等级);
        // The returned value is 伤害参数.伤害, which does not include the 伤害计算 and 伤害免疫 steps applied
        // later in 生命变化_最终.
        触发事件.执行事件(new 事件_受伤类(伤害参数));
        生命变化_最终(伤害参数);
        // Every call restarts the shield wait, including hits whose final value turns into
        // healing.
        当前护盾回复冷却 = 护盾回复冷却;
        return 伤害参数.伤害;
    }
    public static void 生命变化_最终(伤害参数类 伤害参数)
    {
        int 伤害 = 伤害参数.伤害;
        伤害参数类型 类型 = 伤害参数.类型;
        // With 伤害免疫 at 0.25 and a calculated 200, the result is (int)(200 × 0.75) = 150. Only 生命
        // is reduced below; 护盾 is not touched here.
        伤害 = (int)(伤害计算.计算(伤害, 敌人种类_结构.无特别, 类型) * (1 - 伤害免疫));
        // The message carries life from before this hit is subtracted, plus the Rigidbody velocity
        // multiplied by 100.
        if (客户端.多人游戏控制模块.脚本.玩家ID > 0)
        {
            坐标数据 玩家位置 = new 坐标数据(Player.transform.position.x * 100, Player.transform.position.y * 100, Player.transform.position.z * 100);
            伤害显示数据 伤害数据 = new 伤害显示数据();
            伤害数据.物体类型 = 物体类型.玩家;
            伤害数据.玩家ID = 客户端.多人游戏控制模块.脚本.玩家ID;
            伤害数据.伤害 = 伤害;
            伤害数据.伤害类型 = 类型;
            伤害数据.当前生命值 = 生命;
            伤害数据.最大生命值 = 最大生命;
            伤害数据.位置 = 玩家位置;
            Rigidbody 刚体 = Player.transform.GetComponent<Rigidbody>();
            伤害数据.推力 = new 坐标数据(刚体.velocity.x * 100, 刚体.velocity.y * 100, 刚体.velocity.z * 100);
            客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(OpCode.游戏模块, 玩家操作.伤害显示, 伤害数据));
        }
        // A negative final damage goes to healing.
        if (伤害 < 0)
        {
            回复_生命(-伤害);
            return ;
        }

        Vector3 判断点 = 伤害参数.判断点;
        // A 判断点 of Vector3.zero is treated as no hit point, so the popup is placed at the player
        // instead.
        if (判断点 == Vector3.zero) { 判断点 = Player.position; }
        伤害显示_生成.生成(伤害, 类型, 判断点);
        // In 无尽梦魇, each hit adds 5 to the move-speed reduction unless 加载机型ID is 501.
        if (游戏设置.游戏模式 == 游戏模式.无尽梦魇)
        {
            if (加载机型.加载机型ID != 501)
            {
                玩家属性加成.移动速度_减少_百分百 += 5;
            }
        }
	    生命 -= 伤害;
       
	    // 玩家死亡 returns at once if 玩家已死亡 is already set, so further hits do not repeat the death
	    // handling.
	    if(生命 <= 0)
	    {
            脚本.玩家死亡();
	    }
    }

    public static void 获得经验(int 经验值)
    {
        经验 += 经验值;
        // 检测是否升级 raises the level by at most one per call, so a large gain can leave 经验 above the
        // next threshold until more experience arrives.
        Player.SendMessage("检测是否升级");
        
    }

    /// <summary>
    /// Spending more than is owned changes nothing and returns false. With 材料 at 30, -50 fails and
    /// -30 leaves 0. A value of 0 takes the spending path and succeeds.
    /// </summary>
    public static bool 材料变化(int val)
    {
        if (val > 0)
        {
            材料 += val;
            验证系统.验证材料(val);
            return true;
        }
        else
        {
            if (材料 >= -val)
            {
                材料 += val;
                验证系统.验证材料(val);
                return true;
            }
            return false;
        }
    }

	public static void 能量变化(int 变化量)
	{
		// Energy is clamped at zero, and any excess over 最大能量 becomes 材料 at 100 per point. At
		// 95/100, a change of +10 leaves 5 over, so 材料 gains 500.
		能量 += 变化量;
        if (能量 < 0)
        {
            能量 = 0;
        }
		if(能量 > 最大能量)
		{
			int 剩余量 = (能量 -= 最大能量);
            能量 = 最大能量;
			材料变化(剩余量 * 100);
		}
	}

	public void 检测是否升级()
    {
        // Returns without change at level 11 or when experience is short of the current row's
        // threshold.
        if (等级 >= 11 || 经验 < 升级[等级].下一等级所需经验) return;
        //升级后保留剩余经验
		int 额外经验 = 经验 - 升级[等级].下一等级所需经验;
		等级++;
		经验 = 额外经验;
		等级属性设置();
    }
    /// <summary>
    /// Performs the same steps as the 无尽模式 death branch but does not set 玩家已死亡.
    /// </summary>
    public void 游戏结束()
    {
        transform.GetComponent<Collider>().enabled = false;
        UI管理.打开死亡界面(死亡界面);
        死亡界面.GetComponent<提交战绩>().计算成绩();
        个人战绩类 战绩 = new 个人战绩类();
        战绩.保存_个人战绩();
        生物列表.脚本.友方列表.Remove(transform);
        
    }

    /// <summary>
    /// Counts down once per second with a message each time. Starting from 10, it shows ten
    /// messages, then moves the player to the origin, refills life and re-enables the player.
    /// </summary>
    public IEnumerator 重生中()
    {
        while(true)
        {
            if (重生倒计时 <= 0)
            {
                重生倒计时 = -1;
                transform.position = Vector3.zero;
                生命 = 最大生命;
                操作.是否移动 = 0;
                生物列表.脚本.友方列表.Add(transform);
                // Reactivates the children hidden at death, then sends 初始化 to every 炮台基础 found
                // among them.
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                }
                炮台基础[] 炮台 = transform.GetComponentsInChildren<炮台基础>();
                foreach (炮台基础 炮 in 炮台)
                {
                    炮.transform.SendMessage("初始化");
                }
                transform.GetComponent<Collider>().enabled = true;
                玩家已死亡 = false;
                break;
            }
            else
            {
                系统消息面板.脚本.添加消息("正在重生,倒计时:" + 重生倒计时, 3f);
                重生倒计时--;
                yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
    }
    public void 玩家死亡()
    {
        // Guards against repeat calls, because several hits can bring life to zero or below.
        if (玩家已死亡) return;
        玩家已死亡 = true;
        生命 = 0;
        switch (游戏设置.游戏模式)
        {
            case 游戏模式.无尽模式:
                {
                    transform.GetComponent<Collider>().enabled = false;
                    UI管理.打开死亡界面(死亡界面);
                    死亡界面.GetComponent<提交战绩>().计算成绩();
                    个人战绩类 战绩 = new 个人战绩类();
                    战绩.保存_个人战绩();

                    break;
                }
                
            case 游戏模式.无尽梦魇:
                {
                    transform.GetComponent<Collider>().enabled = false;
                    UI管理.打开死亡界面(死亡界面);
                    死亡界面.GetComponent<提交战绩>().计算成绩();
                    个人战绩类 战绩 = new 个人战绩类();
                    战绩.保存_个人战绩();
                    break;
                }
            case 游戏模式.防御模式:
                {
                    // Returns early if a countdown is already running, so only one 重生中 coroutine
                    // is started.
                    if (重生倒计时 >= 0) return;
                    重生倒计时 = 10;
                    transform.GetComponent<Collider>().enabled = false;
                    // 操作.是否移动 is set back to 0 on respawn and in 状态初始化.
                    操作.是否移动 = 1;
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        transform.GetChild(i).gameObject.SetActive(false);
                    }
                    生物列表.脚本.友方列表.Remove(transform);
                    StartCoroutine(重生中());
                    break;
                }
            // 冒险模式 and 道具实验 only mark the player as dead with zero life.
            case 游戏模式.冒险模式:
                {
                    break;
                }
            case 游戏模式.多人模式_无尽:
                {
                    // Destroys the player object itself instead of disabling its collider.
                    Destroy(Player.gameObject);
                    UI管理.打开死亡界面(死亡界面);
                    break;
                }
            case 游戏模式.自定义模式:
                {
                    transform.GetComponent<Collider>().enabled = false;
                    UI管理.打开死亡界面(死亡界面);
                    break;
                }
            case 游戏模式.道具实验:
                {
                    break;
                }
        }
    }
//==============================
//=           属性回复类        
//==============================  
    private void 自动回复()
    {
        // After a hit sets the cooldown to 5, ticks bring it to 4, 3, 2, 1 and 0, so the shield
        // starts regenerating on the fifth tick.
        当前护盾回复冷却--;
        if(当前护盾回复冷却 < 0)
        {
            当前护盾回复冷却 = 0;
        }
        // The int cast truncates, so a 生命回复 of 3 at a rate of 1.5 gives 4.
        int 生命回复值 = (int)(生命回复 * 生命回复率);
        能量变化(能量生成);
        生命 += 生命回复值;
        if(当前护盾回复冷却 == 0)
        {
            护盾 += 护盾回复;
        }
        if(生命 > 最大生命)
        {
            生命 = 最大生命;
        }
        if(护盾 > 最大护盾)
        {
            护盾 = 最大护盾;
        }
        //触发治疗事件
        if (生命回复值 > 0)
        {
            触发事件.执行事件(new 事件_生命回复(生命回复值));
        }
        //能量小于0，玩家会更累所以，攻速减少80%
        if (能量 < 0)
        {
            能量 = 0;
            玩家属性加成.攻速_总百分百 -= 80;
        }
    }
//==============================
//=          刷新属性           
//==============================  
    private void 刷新属性()
    {
        // Runs at 游戏设置.属性刷新频率. It lets 玩家属性加成 compute the stats, then replaces it with a fresh
        // object built from the 机型 base values, so changes made to its fields between refreshes,
        // such as the 无尽梦魇 speed penalty, last only until the next refresh.
        玩家属性加成.计算玩家属性();
        机型参数类 参数 = 字典.机型[加载机型.加载机型ID];
        玩家属性加成 = new 属性加成类(参数.基础生命, 参数.基础护盾, 参数.基础移速, 参数.基础攻击力, 参数.基础最大能量, 参数.基础能量生成); ;
        
    }
    
//=========================================
//=          保存的武器，道具数量           
//=========================================  
    private static void 获取武器(int ID,int count = 1)
    {
        // Every six of one weapon become one of ID+1 if 字典.道具 has that ID. Holding 4 and gaining 3
        // gives 7, which leaves 1 of ID and adds 1 of ID+1. The recursive call can merge again at
        // the next tier.
        if (玩家武器.ContainsKey(ID))
        {
            玩家武器[ID] += count;
            验证系统.验证武器(ID, count);
            if (玩家武器[ID] >= 6 && 字典.道具.ContainsKey(ID+1))
            {
                int 临时 = 玩家武器[ID] / 6;
                玩家武器[ID] %= 6;
                if (玩家武器[ID] == 0) 玩家武器.Remove(ID);
                验证系统.验证武器(ID, -临时 * 6);
                获取武器(ID + 1, 临时);
            }
        }
        else
        {
            玩家武器.Add(ID, count);
            验证系统.验证武器(ID, count);
        }
        刷新当前道具数量();
        
    }
    private static void 减少武器(int ID,int count)
    {
        if (玩家武器.ContainsKey(ID))
        {
            // The count is expected to be negative and is added directly. The entry is removed at
            // zero or below, and IDs that are not held are ignored.
            玩家武器[ID] += count;
            验证系统.验证武器(ID, count);
            if (玩家武器[ID] <= 0) 玩家武器.Remove(ID);
        }
        刷新当前道具数量();
    }
    private static void 刷新当前道具数量()
    {
        // Sums the counts in 玩家道具 only, iterating over a copy of the map; weapons are not
        // included.
        Dictionary<int, ObscuredInt> 所有道具 = new Dictionary<int, ObscuredInt>(玩家道具);
        int 格子 = 0;
        foreach (int key in 所有道具.Keys)
        {
            格子 += 玩家道具[key];         
        }
        当前道具数量 = 格子;
    }
//========================================
//=            随依赖道具回调             
//========================================
    public static void 道具数量变化(int ID,int count)
    {
        // IDs missing from 字典.道具 are ignored.
        if (!字典.道具.ContainsKey(ID))
        {
            return;
        }

        Transform 道具;
        switch (字典.道具[ID].道具种类)
        {
            case 道具种类.炮台:
                {
                    if (count > 0)
                    {
                        获取武器(ID, count);
                    }else if (count < 0)
                    {
                        减少武器(ID, count);
                    }
                    break;

                }
            case 道具种类.主动道具:
                {
                    // Active items spawn a new object on every call, whatever the sign of count,
                    // and the object is not tracked.
                    道具 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
                    道具.SendMessage("创建道具", ID);
                    break;
                }
            case 道具种类.被动道具:
                {
                // The first gain of an ID spawns and tracks its object, and later gains only raise
                // the count and message that object.
                if (count > 0)
                {
                    //玩家道具增加之前，未拥有当前道具
                        if (!玩家道具.ContainsKey(ID))
                        {
                            玩家道具.Add(ID, count);
                            验证系统.验证道具(ID, count);
                            道具 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
                            道具.SendMessage("创建道具", ID);
                            被动道具追踪.Add(ID, 道具);
                        }
                        else  
                        {
                            玩家道具[ID] += count;
                            验证系统.验证道具(ID, count);
                            被动道具追踪[ID].SendMessage("刷新道具数量", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                //玩家失去一部分道具
                else if (count < 0)
                    {
                        if (玩家道具.ContainsKey(ID))
                        {
                            //将丢弃数量加到总数量中
                            玩家道具[ID] += count;
                            验证系统.验证道具(ID, count);
                            被动道具追踪[ID].SendMessage("刷新道具数量", SendMessageOptions.DontRequireReceiver);
                            // The object is sent 刷新道具数量 before its entries are dropped at zero or
                            // below.
                            if (玩家道具[ID] <= 0)
                            {
                                玩家道具.Remove(ID);
                                被动道具追踪.Remove(ID);
                            }
                        }
                    }
                    刷新当前道具数量();
                    break;
                }
            // 芯片 items cause no change here.
            case 道具种类.芯片:{


                    break;
            }
        }

        
    }
}
