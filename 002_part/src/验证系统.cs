/*
 * Checks the player's materials, difficulty, city threat, items and weapons against the changes
 * the game reported, and submits a record to a Bmob table when they disagree. Start stores each
 * value as a negative baseline, or as a weighted id sum. Each static 验证 method then applies the
 * reported change and compares the result with the live value in 玩家状态. A mismatch only clears the
 * static 验证 flag. Update sees that flag and calls 写入新记录 once, and the callback of that write leads
 * to 处理, which either quits the game or logs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using cn.bmob.io;
using cn.bmob.api;
using cn.bmob.json;
using CodeStage.AntiCheat.ObscuredTypes;

public class 验证系统 : MonoBehaviour
{
    [SerializeField] BmobUnity Bmob;
    [SerializeField] private bool 闪退;
    [SerializeField] private bool 提交数据;



    /// <summary>
    /// These running values are static so the static check methods can reach them, and Start sets
    /// them again each time the object starts.
    /// </summary>
    private static int 材料 = 0;
    private static int 道具 = 0;
    private static int 武器 = 0;
    private static int 难度 = 0;
    private static float 城市威胁 = 0;
    private float gameTime;
    private static bool 验证 = true;
    /// <summary>
    /// Stops Update from starting a second upload while one is already running.
    /// </summary>
    private static bool 上传中 = false;

    private void Awake()
    {
        验证 = true;
        上传中 = false;
    }

    void Start()
    {
        // The value is stored negated so later increases can be subtracted: material 100 gives
        // -100, and after a gain of 20 it becomes -120, whose absolute value matches the new 120.
        材料 = -玩家状态.材料;
        难度 = -玩家状态.困难等级;
        城市威胁 = -玩家状态.城市威胁度;

        道具 = 0;
        武器 = 0;

        // The dictionary is copied before it is iterated; the sum weights each count by its id, so
        // {3:2, 5:1} gives 11.
        Dictionary<int, ObscuredInt> dic = new Dictionary<int, ObscuredInt>(玩家状态.玩家道具);
        foreach (int i in dic.Keys)
        {
            道具 += i * (int)dic[i];
        }
        dic = new Dictionary<int, ObscuredInt>(玩家状态.玩家武器);
        foreach (int i in dic.Keys)
        {
            武器 += i * (int)dic[i];
        }
    }


    void Update()
    {
        gameTime += Time.deltaTime;
        if (!验证 && !上传中)
        {
            上传中 = true;
            写入新记录();
        }
    }
    public static void 验证难度(int val)
    {
        if (游戏设置.黑名单 || !游戏设置.连接状态)
        {
            return;

        }
        难度 -= val;
        // The comparison uses the absolute value of the negative running total, as in the material
        // example above.
        if (Mathf.Abs(难度) != 玩家状态.困难等级)
        {
            上传();
        }
    }

    public static void 验证城市威胁(float val)
    {
        if (游戏设置.黑名单 || !游戏设置.连接状态)
        {
            return;


        }
        城市威胁 -= val;
        if (Mathf.Abs(城市威胁) != 玩家状态.城市威胁度)
        {
            上传();
        }
    }

    public static void 验证武器(int val, int count)
    {
        if (游戏设置.黑名单 || !游戏设置.连接状态)
        {
            return;

        }
        // Adds the expected change to the running sum and rebuilds the actual sum from the live
        // dictionary: gaining one of weapon 7 expects +7.
        武器 += val * count;
        int 武器2 = 0;
        Dictionary<int, ObscuredInt> dic = new Dictionary<int, ObscuredInt>(玩家状态.玩家武器);
        foreach (int i2 in dic.Keys)
        {
            武器2 += i2 * (int)dic[i2];
        }

        if (武器 != 武器2)
        {
            上传();
        }
    }

    public static void 验证道具(int val, int count)
    {
        if (游戏设置.黑名单 || !游戏设置.连接状态)
        {
            return;

        }
        道具 += val * count;        
        int 道具2 = 0;
        Dictionary<int, ObscuredInt> dic = new Dictionary<int, ObscuredInt>(玩家状态.玩家道具);
        foreach (int i2 in dic.Keys)
        {
            道具2 += i2 * (int)dic[i2];
        }
        if (道具 != 道具2)
        {
            上传();
        }
    }

    /// <summary>
    /// Unlike the other checks, this one runs even when blacklisted or offline; only the upload
    /// itself is skipped then.
    /// </summary>
    public static void 验证材料(int val)
    {
        材料 -= val;
        if (Mathf.Abs(材料) != 玩家状态.材料)
        {
            上传();
        }
    }
    private static void 上传()
    {
        // Only flags the mismatch; the upload runs on the next Update so the static callers need
        // no instance.
        验证 = false;
    }


    void 处理()
    {
        if (闪退)
        {
            Debug.LogError("数据异常处理:闪退");
            游戏设置.退出游戏();
            return;
        }
        Debug.LogError("数据异常处理:不闪退");
    }

    /// <summary>
    /// When there is no connection or the player is blacklisted, this returns without submitting.
    /// 上传中 then stays true, so Update never calls it again.
    /// </summary>
    public void 写入新记录()
    {
        if (游戏设置.黑名单 || !游戏设置.连接状态)
        {
            //未连接服务器 退出            
            return;

        }

        if (!提交数据)
        {
            处理();
            //不验证         
            return;
        }

        Debug.Log("数据异常处理:上传数据");
        {
            服务器黑名单表 bmobPlayer = new 服务器黑名单表();
            // The score joins difficulty and threat, so difficulty 3 with threat 45.7 gives 345.
            bmobPlayer.分数 = (玩家状态.困难等级 * 100) + (int)(玩家状态.城市威胁度);
            bmobPlayer.playerName = "匿名";
            bmobPlayer.版本 = 游戏设置.当前版本;
            bmobPlayer.平台 = 游戏设置.平台.ToString();
            bmobPlayer.载具 = 加载机型.加载机型ID;
            bmobPlayer.IP = "";
            bmobPlayer.材料 = 玩家状态.材料;
            bmobPlayer.困难 = 玩家状态.困难等级;
            bmobPlayer.威胁 = (int)玩家状态.城市威胁度;
            {
                string time = "";
                float 计时 = gameTime;
                int hh = (int)计时 / 3600;
                if (hh < 10)
                {
                    time = time + "0";
                }
                time = time + hh + ":";

                // Formats the play time as hh:mm:ss. 3725.4 seconds gives 01:02:05. The modulo
                // steps work on a copy, so gameTime keeps the whole play time.
                计时 %= 3600;
                int mm = (int)计时 / 60;
                if (mm < 10)
                {
                    time = time + "0";
                }
                time = time + mm + ":";

                计时 %= 60;
                int ss = (int)计时;
                if (ss < 10)
                {
                    time = time + "0";
                }
                time = time + ss;
                bmobPlayer.游戏时间 = time;

            }

            bmobPlayer.被动道具 = new Dictionary<int, ObscuredInt>(玩家状态.玩家道具);
            bmobPlayer.武器 = new List<int>();
            foreach (武器槽 槽 in 武器槽.主武器槽)
            {
                if (槽 != null && 槽.当前武器 != null)
                {
                    // Weapon object names have to be numeric ids or Parse throws; only ids found
                    // in 字典.道具 are recorded.
                    int id = System.Int32.Parse(槽.当前武器.name);
                    if (字典.道具.ContainsKey(id))
                    {
                        bmobPlayer.武器.Add(id);
                    }
                }
            }
            bmobPlayer.僚机武器 = new List<int>();
            foreach (武器槽 槽 in 武器槽.僚机武器槽)
            {
                if (槽 != null && 槽.当前武器 != null)
                {
                    int id = System.Int32.Parse(槽.当前武器.name);
                    if (字典.道具.ContainsKey(id))
                    {
                        bmobPlayer.僚机武器.Add(id);
                    }
                }
            }
            BmobQuery bmobQuery = new BmobQuery();
            Bmob.Create("Ban_04", bmobPlayer, (resp1, exception1) =>
            {
                if (exception1 != null)
                {
                    Invoke("写入新记录", 1f);//失败: 1秒后再上传
                    return;

                }
                处理();
            });
        }
    }

}
