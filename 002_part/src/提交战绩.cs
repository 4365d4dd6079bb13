/*
 * Handles end-of-run score submission to leaderboard tables in the Bmob cloud backend. 计算成绩
 * computes the score and shows the submit window, unless the mode is custom or the player is
 * blacklisted or offline. 检测新记录 reads the 无尽模式 table and either opens the window or reports that
 * no record was set. 写入新记录 picks a table by game mode, builds a full record, and either appends it
 * or overwrites the lowest of the top 50. All Bmob calls answer through callbacks, which drive the
 * submit button's text through 提交中, 重试 and 成功. The static 脚本 and name are shared by whichever
 * instance is current.
 */
using System;
using System.Collections.Generic;
using cn.bmob.api;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.tools;
using UnityEngine;
using UnityEngine.UI;

public class 提交战绩 : MonoBehaviour
{
    /// <summary>
    /// The submit window in use, for the game server's replies.
    /// </summary>
    public static 提交战绩 脚本;
    [SerializeField]
    private BmobUnity Bmob脚本;
    [SerializeField]
    private Transform 刷新记录窗口;
    [SerializeField]
    private InputField 输入名称;
    [SerializeField]
    private Transform 提交按钮;
    [SerializeField]
    private Transform 检测纪录;
    [SerializeField]
    private Text 分数text;

    /// <summary>
    /// Copied from the serialized reference in Start, so Bmob calls made before Start would see
    /// null.
    /// </summary>
    private BmobUnity Bmob;
    /// <summary>
    /// Seconds accumulated by Update since this component began updating; 写入新记录 formats it as the
    /// record's play time.
    /// </summary>
    private float gameTime = 0;
    /// <summary>
    /// Static, so the last submitted name is kept across instances and refills the input field;
    /// inside this class, name means this field and not the object's name.
    /// </summary>
    private static string name = "";
    private void Awake()
    {
        脚本 = this;
    }
    private void Start()
    {
        // Hands Unity's print to the Bmob SDK's debug registration.
        BmobDebug.Register(print);
        Bmob = Bmob脚本;
    }
    private void Update()
    {
        gameTime += Time.deltaTime;
    }
    public void 计算成绩()
    {
        // Custom games are never ranked, so the window is hidden and no score is shown.
        if (游戏设置.游戏模式 == 游戏模式.自定义模式)
        {
            刷新记录窗口.gameObject.SetActive(false);
            return;
        }
        // When blacklisted or offline, the window's state is left unchanged.
        if (!游戏设置.黑名单 && 游戏设置.连接状态)
        {
            // Difficulty times 100 plus city threat, truncated, plus materials integer-divided by
            // 10000; e.g. difficulty 3, threat 45.7 and materials 25000 give 345 + 2 = 347, and
            // materials under 10000 add nothing.
            int 分数 = (int)((int)玩家状态.困难等级 * 100 + (float)玩家状态.城市威胁度) + (int)玩家状态.材料 / 10000;
            分数text.text = "当前分数:" + 分数;
            输入名称.text = name;
            // Re-enabled here because a successful submit leaves the button disabled with 成功.
            提交按钮.GetComponent<Button>().interactable = true;
            提交按钮.Find("Text").GetComponent<Text>().text = "提交";
            刷新记录窗口.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The game server has the uploaded score: the submit button shows it is done.
    /// </summary>
    public void 响应服务器_上传战绩(object value)
    {
        提交按钮.GetComponent<Button>().interactable = false;
        提交按钮.Find("Text").GetComponent<Text>().text = "成功";
    }

    public void 检测新记录()
    {
        BmobQuery query = new BmobQuery();
        // Only records tagged with the current game version count, so each version has its own
        // board.
        query.WhereEqualTo("versions", 游戏设置.当前版本);
        List<Bmob数据表> bmobBrick = new List<Bmob数据表>() { };
        Bmob.Find<Bmob数据表>("zhanche_04", query, (resp, exception) =>
        {
            if (exception != null)
            {
                // Retried by method name after one second, and again after every failure, until a
                // query succeeds.
                Invoke("检测新记录", 1f);//失败: 1秒后再检测
                return;
            }
            bmobBrick = new List<Bmob数据表>(resp.results);
            // With 20 or fewer stored records, the score goes straight to 写入新记录 and the window is
            // not shown.
            if (bmobBrick.Count > 20)
            {
                int 分数 = (int)((int)玩家状态.困难等级 * 100 + (float)玩家状态.城市威胁度) + (int)玩家状态.材料 / 10000;
                // The loop leaves the highest stored score here; beating it strictly earns the
                // champion achievement.
                int 记录低分 = 0;
                foreach (var item in bmobBrick)
                {
                    if (int.Parse(item.分数.ToString()) > 记录低分)
                    {
                        记录低分 = int.Parse(item.分数.ToString());
                    }
                }
                if (分数 > 记录低分)
                {
                    new 成就_冠军().成就判断();
                }
                // The window opens if any stored record scores below the current one; otherwise
                // the status text says no record was set.
                foreach (var item in bmobBrick)
                {
                    if (int.Parse(item.分数.ToString()) < 分数)
                    {
                        输入名称.text = name;
                        刷新记录窗口.gameObject.SetActive(true);
                        return;
                    }
                }
                检测纪录.Find("Text").GetComponent<Text>().text = "当前分数:" + 分数 + "\n未刷新纪录";
            }
            else
            {
                写入新记录();
            }
        });
    }
    public void 写入新记录()
    {
        string 榜单 = "";
        // 冒险模式 and any unlisted mode leave 榜单 as an empty string.
        switch (游戏设置.游戏模式)
        {
            case 游戏模式.无尽模式:
                榜单 = "zhanche_04";
                break;
            case 游戏模式.无尽梦魇:
                榜单 = "wujin_mengyan";
                break;
            case 游戏模式.防御模式:
                榜单 = "fangyu";
                break;
            case 游戏模式.冒险模式:
                break;
            default:
                break;
        }

        // The typed name is saved to the static field before the request, so it is kept even if
        // the request fails.
        name = 输入名称.text;
        if (name == "")
        {
            name = "匿名";
        }
        BmobQuery query = new BmobQuery();
        query.WhereEqualTo("versions", 游戏设置.当前版本);
        List<Bmob数据表> bmobBrick = new List<Bmob数据表>() { };
        // Disabled while the query is in flight so a second click cannot start a parallel
        // submission.
        提交按钮.GetComponent<Button>().interactable = false;
        提交按钮.Find("Text").GetComponent<Text>().text = "提交中";
        Bmob.Find<Bmob数据表>(榜单, query, (resp, exception) =>
        {
            if (exception != null)
            {
                // On a failed query the button reads 重试 and is enabled, so the player can submit
                // again.
                提交按钮.GetComponent<Button>().interactable = true;
                提交按钮.Find("Text").GetComponent<Text>().text = "重试";
                return;
            }
            bmobBrick = new List<Bmob数据表>(resp.results);
            Bmob数据表 新记录 = new Bmob数据表();
            新记录.分数 = (int)((int)玩家状态.困难等级 * 100 + (float)玩家状态.城市威胁度) + (int)玩家状态.材料 / 10000;
            新记录.playerName = name;
            新记录.版本 = 游戏设置.当前版本;
            新记录.平台 = 游戏设置.平台.ToString();
            新记录.载具 = 加载机型.加载机型ID;
            新记录.IP = 本机IP.GetIP();
            新记录.材料 = (int)玩家状态.材料;
            新记录.困难 = (int)玩家状态.困难等级;
            新记录.威胁 = (int)(float)玩家状态.城市威胁度;
            // Split into zero-padded h:m:s; e.g. 3725.4 s gives 1 h, remainder 125.4 → 2 min,
            // remainder 5.4 → 5 s, so "01:02:05". From 100 hours on, the hours take more digits.
            float 计时 = gameTime;
            int 时 = (int)(计时 / 3600f);
            计时 %= 3600f;
            int 分 = (int)(计时 / 60f);
            计时 %= 60f;
            int 秒 = (int)计时;
            新记录.游戏时间 = (时 < 10 ? "0" : "") + 时 + ":" + (分 < 10 ? "0" : "") + 分 + ":" + (秒 < 10 ? "0" : "") + 秒;

            // The Dictionary constructor copies the entries, so later changes to the player's
            // items do not alter the record.
            新记录.被动道具 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(玩家状态.玩家道具);
            新记录.武器 = new List<int>();
            // Weapon IDs come from parsing each equipped weapon object's name as an integer; only
            // IDs present in 字典.道具 are stored, and empty slots are skipped.
            foreach (var item in 武器槽.主武器槽)
            {
                if (item != null && item.当前武器 != null)
                {
                    int 武器ID = int.Parse(item.当前武器.name);
                    if (字典.道具.ContainsKey(武器ID))
                    {
                        新记录.武器.Add(武器ID);
                    }
                }
            }
            新记录.僚机武器 = new List<int>();
            foreach (var item in 武器槽.僚机武器槽)
            {
                if (item != null && item.当前武器 != null)
                {
                    int 武器ID = int.Parse(item.当前武器.name);
                    if (字典.道具.ContainsKey(武器ID))
                    {
                        新记录.僚机武器.Add(武器ID);
                    }
                }
            }

            // Highest stored score for this version; with no records it stays 0, so any positive
            // score earns the champion achievement.
            int 记录最高 = 0;
            int nowScore = 新记录.分数;
            foreach (var item in bmobBrick)
            {
                if (int.Parse(item.分数.ToString()) > 记录最高)
                {
                    记录最高 = int.Parse(item.分数.ToString());
                }
            }
            if (nowScore > 记录最高)
            {
                new 成就_冠军().成就判断();
            }


            // Below 50 rows a new row is always created, whatever the score.
            if (bmobBrick.Count < 50)//未满50条写新纪录
            {
                Bmob.Create(榜单, 新记录, (resp1, exception1) =>
                {
                    if (exception1 != null)
                    {
                        提交按钮.GetComponent<Button>().interactable = true;
                        提交按钮.Find("Text").GetComponent<Text>().text = "重试";
                        return;
                    }
                    提交按钮.GetComponent<Button>().interactable = false;
                    提交按钮.Find("Text").GetComponent<Text>().text = "成功";
                });
            }
            else//满50条写最低分 
            {
                //排序
                for (int i = 0; i < bmobBrick.Count; i++)
                {
                    // Each pass swaps the largest remaining score into position i, sorting the
                    // list in descending order.
                    for (int j = i + 1; j < bmobBrick.Count; j++)
                    {
                        if (int.Parse(bmobBrick[i].分数.ToString()) < int.Parse(bmobBrick[j].分数.ToString()))
                        {
                            Bmob数据表 tempBmob数据表 = bmobBrick[i];
                            bmobBrick[i] = bmobBrick[j];
                            bmobBrick[j] = tempBmob数据表;
                        }
                    }
                }


                // After sorting, index 49 holds the 50th-highest score; with more than 50 rows,
                // only that row can be replaced.
                Bmob数据表 最低 = bmobBrick[49];
                int 最低分 = int.Parse(最低.分数.ToString());
                // Ties keep the stored record; a strictly higher score overwrites that row in
                // place by its objectId.
                if (最低分 < nowScore)
                {
                    Bmob.Update(榜单, 最低.objectId, 新记录, (resp1, exception1) =>
                    {
                        if (exception1 != null)
                        {
                            提交按钮.GetComponent<Button>().interactable = true;
                            提交按钮.Find("Text").GetComponent<Text>().text = "重试";
                            return;
                        }
                        提交按钮.GetComponent<Button>().interactable = false;
                        提交按钮.Find("Text").GetComponent<Text>().text = "成功";
                    });
                }
                else
                {
                    // A score too low to enter still shows 成功, so the button looks the same
                    // whether or not the board changed.
                    提交按钮.GetComponent<Button>().interactable = false;
                    提交按钮.Find("Text").GetComponent<Text>().text = "成功";
                }
            }
        });
    }
}
