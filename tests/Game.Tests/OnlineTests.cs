/*
 * Drives the game's online features against the local file-backed store that OnlineTest sets up.
 * The features are the start-up check and notice window, score submission to per-mode boards,
 * anti-cheat reports, the server replies handled by 游戏模块 and 系统模块, and the ad and small helpers.
 * Tests build the scene or objects they need and steer the store's answers by writing or dropping
 * table files: a dropped file makes its lookup fail, and a Ban_04 row with this machine's address
 * makes it banned. They then advance frames so the asynchronous answers arrive before checking UI
 * text, 游戏设置 flags and the rows left in the table files.
 */
using System.Collections.Generic;
using System.Linq;
using cn.bmob.api;
using CodeStage.AntiCheat.ObscuredTypes;
using Protocol.Dto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// O1 start-up online check and O2 notice window, against the local cloud store.
public class OnlineCheckTests : OnlineTest
{
    // The notice window waits for the start-up check: online it hides with the notice set, and another version in
    // server_date opens the update prompt with both versions.
    [Fact]
    public void StartupCheck_TheNoticeWindowShowsItsAnswer()
    {
        foreach (string version in new[] { "0.4.0.4", "0.4.0.5" })
        {
            // Reset between passes so the second NoticeWindow comes from a fresh main menu.
            EngineHost.Reset();
            Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"" + version + "\",\"gonggao\":\"新版本上线\"}");
            NoticeWindow notice = new NoticeWindow();
            Assert.False(游戏设置.连接状态); // the answers come on later frames
            // Three frames let the start-up check's store lookups answer.
            Frames(3);

            Assert.True(游戏设置.连接状态);
            Assert.False(notice.Window.gameObject.activeSelf);
            Assert.Equal("新版本上线", notice.Notice.text);
            Assert.True(notice.Board.interactable);
            Assert.Equal(version != "0.4.0.4", notice.Latest.gameObject.activeInHierarchy);
            Assert.Equal(version == "0.4.0.4" ? " " : "v0.4.0.4 v0.4.0.5", notice.Current.text + " " + notice.Latest.text);
        }
    }

    [Fact]
    public void StartupCheck_BannedIp_ShowsError029_AndReconnectStaysBlocked()
    {
        // Ban_04 now holds a row for the address 本机IP reports, so the check ends blacklisted with
        // error 029, an empty notice and the leaderboard button disabled.
        BanThisMachine();
        NoticeWindow notice = new NoticeWindow();
        Frames(3);
        Assert.True(游戏设置.黑名单);
        Assert.False(游戏设置.连接状态);
        Assert.Equal("", 游戏设置.公告);
        Assert.Equal("错误:029", notice.Error.text);
        Assert.False(notice.Board.interactable);

        // The ban row is removed before reconnecting, yet the reconnect still fails with 029,
        // because the blacklisted state from the first check still blocks it.
        Table("Ban_04");
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:029", notice.Error.text);
        Assert.False(游戏设置.连接状态);
    }

    [Fact]
    public void StartupCheck_FailedLookups_ShowError001_AndAReconnectFindingTheBanBlocks()
    {
        NoticeWindow notice = null;
        // Dropping either table makes its lookup fail. Both cases must end with error 001, not
        // blacklisted, and 连接中 back to false.
        foreach (string missing in new[] { "Ban_04", "server_date" })
        {
            EngineHost.Reset();
            Table("Ban_04");
            Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.4\",\"gonggao\":\"x\"}");
            DropTable(missing);
            notice = new NoticeWindow();
            Frames(3);
            Assert.False(游戏设置.连接状态);
            Assert.False(游戏设置.黑名单);
            Assert.False(连接服务器初始化.连接中);
            Assert.Equal("错误:001", notice.Error.text);
            Assert.False(notice.Board.interactable);
        }

        // The last pass left server_date missing and Ban_04 empty. Adding a ban row makes the
        // reconnect find it, so it switches to 029 with 黑名单 set.
        BanThisMachine();
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.True(游戏设置.黑名单);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:029", notice.Error.text);
    }

    // Back at the menu after a failed check, the check runs again and the menu's new window waits for its answer.
    [Fact]
    public void StartupCheck_AfterAFailedOne_RunsAgainAtTheMenuAndTheWindowWaitsForIt()
    {
        // The first check fails because server_date is missing. Restoring the table and returning
        // to the main menu must start a new check without any reconnect click.
        DropTable("server_date");
        var first = new NoticeWindow();
        Frames(3);
        Assert.Equal("错误:001", first.Error.text);
        Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.4\",\"gonggao\":\"x\"}");
        游戏设置.返回主菜单();
        // One frame loads the menu so its new 离线提醒窗口 exists. The window is looked up before the
        // check answers, so its activeSelf later shows it hiding itself.
        Frames(1);
        var window = GameObject.Find("离线提醒窗口");
        Frames(3);
        Assert.True(游戏设置.连接状态);
        Assert.False(window.activeSelf);
    }

    [Fact]
    public void NoticeWindow_Reconnect_FailsThenConnects()
    {
        DropTable("server_date");
        NoticeWindow notice = new NoticeWindow();
        Frames(3);
        Assert.Equal("错误:001", notice.Error.text);

        // Right after the click, before any frame, the box shows 正在重新连接 and 状态 stays disabled
        // until the attempt ends.
        notice.Reconnect.onClick.Invoke();
        Assert.Equal("正在重新连接", notice.Status.text);
        Assert.False(notice.State.interactable);
        Assert.True(notice.ReconnectWindow.gameObject.activeSelf);
        Frames(4);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:001", notice.Error.text);
        Assert.True(notice.State.interactable);

        // A table with a newer version and a notice makes the second reconnect succeed and show
        // both.
        Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.5\",\"gonggao\":\"重连公告\"}");
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.True(游戏设置.连接状态);
        Assert.False(notice.Window.gameObject.activeSelf);
        // The box and the update prompt stand beside the hidden window: both show.
        Assert.True(notice.Status.gameObject.activeInHierarchy);
        Assert.Equal("连接成功,点击关闭", notice.Status.text);
        // A successful reconnect clears the earlier 001 error text.
        Assert.Equal("", notice.Error.text);
        Assert.Equal("重连公告", notice.Notice.text);
        Assert.True(notice.Latest.gameObject.activeInHierarchy);
        Assert.Equal("v0.4.0.5", notice.Latest.text);
        Assert.True(notice.Board.interactable);
        // 状态 closes the box; 重新连接 shows it again.
        notice.State.onClick.Invoke();
        Assert.False(notice.ReconnectWindow.gameObject.activeSelf);
        notice.Reconnect.onClick.Invoke();
        Assert.True(notice.ReconnectWindow.gameObject.activeSelf);
    }
}

public class OnlineScoreTests : OnlineTest
{
    /// <summary>
    /// Builds one board row as JSON with objectId, 分数, versions and the player name "p" plus the
    /// id.
    /// </summary>
    static string Row(string id, int score, string version = "0.4.0.4")
    {
        return "{\"objectId\":\"" + id + "\",\"分数\":" + score + ",\"versions\":\"" + version + "\",\"playerName\":\"p" + id + "\"}";
    }

    /// <summary>
    /// Builds fifty rows scored lowest + (i*7)%50. Since 7 and 50 share no factor, i from 0 to 49
    /// hits each offset 0..49 exactly once, so r0 holds the lowest score and the top is lowest+49.
    /// For example, Board(297) spans 297 to 346.
    /// </summary>
    static string[] Board(int lowest)
    {
        string[] rows = new string[50];
        for (int i = 0; i < 50; i++) rows[i] = Row("r" + i, lowest + (i * 7) % 50);
        return rows;
    }

    ScoreWindow window;

    /// <summary>
    /// Reads whether the 冠军 achievement is completed in the running 成就系统.
    /// </summary>
    static bool Champion { get { return 成就系统.脚本.成就列表[成就类.成就名称类型.冠军].完成状态; } }

    // A new launch: the main menu with the in-game window (MenusScenes), its online check answered, then a run of the
    // mode behind menu button `mode` (1 冒险, 2 无尽, 3 防御, 4 自定义, 5 无尽梦魇) on the first vehicle; the player
    // reaches difficulty 3, threat 45.7 and 20000 materials.
    void Run(int mode)
    {
        // Quit followed by Reset imitates a new launch of the game.
        EngineHost.Quit();
        EngineHost.Reset();
        MenusScenes.MainMenu(window: true, run: true);
        游戏设置.伤害显示 = false; // damage numbers are the weapons area's (W4)
        Frames(3);
        // Clicks the mode button, then 开始 inside a frame, and waits two frames so the run and its
        // 提交战绩 window exist before ScoreWindow looks them up.
        MainMenuScene.模式按钮[mode].onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);
        window = new ScoreWindow();
        // These values feed the submitted row: 困难 3, and 威胁 45 because the fraction of 45.7 is
        // dropped.
        玩家状态.困难等级 = 3;
        玩家状态.城市威胁度 = 45.7f;
        玩家状态.材料 = 20000;
    }

    // An enemy's hit that kills the player.
    static void Die() { 玩家状态.生命变化(new 伤害参数类(99999, 伤害参数类型.物理伤害, null, null, 玩家状态.Player, 阵营.敌人)); }

    [Fact]
    public void DeathInEndlessMode_ShowsTheScore_SubmitAddsTheRow_AndBeatingTheTopCompletesChampion()
    {
        Table("zhanche_04", Row("a", 300), Row("b", 900, "0.3.0.0"));
        Run(2);

        Die();
        Assert.Equal("当前分数:347", window.Score.text);
        Assert.True(window.Window.gameObject.activeSelf);
        Assert.True(window.Submit.interactable);
        Assert.Equal("提交", Label(window.Submit));

        window.Name.text = "玩家A";
        // The label turns to 提交中 at once and to 成功 only after the store write answers in a later
        // frame. The button is then left disabled.
        window.Submit.onClick.Invoke();
        Assert.Equal("提交中", Label(window.Submit));
        Frames(4);
        Assert.Equal("成功", Label(window.Submit));
        Assert.False(window.Submit.interactable);
        // The new row is appended third and carries vehicle 1, 困难 3, 威胁 45, the current version
        // and the address 本机IP reports.
        var rows = Rows("zhanche_04");
        Assert.Equal(3, rows.Count);
        Assert.Equal(347, (int)rows[2]["分数"]);
        Assert.Equal("玩家A", (string)rows[2]["playerName"]);
        Assert.Equal("0.4.0.4", (string)rows[2]["versions"]);
        Assert.Equal(本机IP.GetIP(), (string)rows[2]["IP"]);
        Assert.Equal(1, (int)rows[2]["载具"]);
        Assert.Equal(3, (int)rows[2]["困难"]);
        Assert.Equal(45, (int)rows[2]["威胁"]);
        // The row of another version doesn't count: 冠军 is completed, shown and unlocks its vehicle.
        Assert.True(Champion);
        Assert.Equal("冠军", GameObject.Find("成就列表").transform.GetChild(0).Find("Text").GetComponent<Text>().text);
        // Completing 冠军 unlocks vehicle 202 in 字典.机型.
        Assert.True(字典.机型[202].解锁);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void Submit_GoesToTheBoardOfTheMode_AnonymousWithoutName_AndRetriesWhereTheModeHasNone()
    {
        // Mode 5 submits to wujin_mengyan and mode 3 to fangyu. Mode 1 has no board, so its submit
        // shows 重试, stays clickable and adds no row to any table.
        foreach (int mode in new[] { 5, 3, 1 })
        {
            Table("zhanche_04");
            Table("wujin_mengyan");
            Table("fangyu");
            Run(mode);
            window.Submit.onClick.Invoke();
            Frames(4);
            string board = mode == 5 ? "wujin_mengyan" : mode == 3 ? "fangyu" : null;
            Assert.Equal(board == null ? "重试" : "成功", Label(window.Submit));
            Assert.Equal(board == null, window.Submit.interactable);
            foreach (string table in new[] { "zhanche_04", "wujin_mengyan", "fangyu" })
            {
                Assert.Equal(table == board ? 1 : 0, Rows(table).Count);
            }
            // No name was typed, so the row goes in as 匿名.
            if (board != null) Assert.Equal("匿名", (string)Rows(board)[0]["playerName"]);
        }

        // A record check that the store fails is sent again a second later, not at once and again and again.
        DropTable("zhanche_04");
        // With zhanche_04 dropped, the record check's Find fails. Ten frames show one failure and
        // sixty more show exactly one retry, so the retry waits about a second instead of
        // repeating every frame.
        提交战绩.脚本.检测新记录();
        Frames(10);
        Assert.Equal(1, EngineHost.Log.Count(l => l.Contains("Find in zhanche_04: failed")));
        Frames(60);
        Assert.Equal(2, EngineHost.Log.Count(l => l.Contains("Find in zhanche_04: failed")));
    }

    [Fact]
    public void FullBoard_ReplacesTheLowestRowWhenBeaten_ElseKeepsIt()
    {
        // Board(350) spans 350 to 399, and the run's 347 is below all fifty rows. The full board
        // stays byte-for-byte unchanged, submit still reports 成功, and 冠军 stays incomplete.
        Table("zhanche_04", Board(350));
        Run(2);
        string before = Rows("zhanche_04").ToJson();
        window.Submit.onClick.Invoke();
        Frames(4);
        Assert.Equal(before, Rows("zhanche_04").ToJson());
        Assert.Equal("成功", Label(window.Submit));
        Assert.False(Champion);

        // 347 beats r0's 297, so r0 is overwritten in place and the count stays 50. It also beats
        // the top of 346, which completes 冠军.
        Table("zhanche_04", Board(297)); // the top, 346, is beaten by 345 and the material bonus
        Run(2);
        window.Submit.onClick.Invoke();
        Frames(4);
        var rows = Rows("zhanche_04");
        Assert.Equal(50, rows.Count);
        Assert.Equal(347, (int)rows[0]["分数"]); // r0 held the lowest, 297
        Assert.Equal("r0", (string)rows[0]["objectId"]);
        Assert.Equal("成功", Label(window.Submit));
        Assert.True(Champion);

        Run(2); // the next launch reads the completed achievement back (M6)
        Assert.True(Champion);
    }

    [Fact]
    public void ScoreWindow_StaysClosedOfflineOrBanned_AndClosesInCustomMode()
    {
        // Pass 0 runs offline, pass 1 online but blacklisted, and pass 2 online in custom mode 4
        // with the window forced open before the suicide. All three must end with the window
        // closed and no score text.
        foreach (int i in new[] { 0, 1, 2 })
        {
            Run(i == 2 ? 4 : 5);
            游戏设置.连接状态 = i != 0;
            游戏设置.黑名单 = i == 1;
            // Only the custom-mode pass starts with the window open, so closing it has to come
            // from that mode's death.
            window.Window.gameObject.SetActive(i == 2);
            if (i == 2)
            {
                // Suicide from the settings menu ends the run.
                MenusScenes.Click("自杀");
                确认面板.脚本.确认按钮.onClick.Invoke();
            }
            else Die();
            Assert.False(window.Window.gameObject.activeSelf);
            Assert.Equal("", window.Score.text);
        }
    }
}

// O4 anti-cheat: 验证系统 mirrors what 玩家状态 reports; a change past 玩家状态 is reported and / or quits the game.
public class OnlineAntiCheatTests : OnlineTest
{
    /// <summary>
    /// Sets a known player state: 500 materials, 困难 2, 威胁 30, weapon 21 at 1 and no items. It
    /// registers item definitions 21 and 31, with a prefab for passive item 31, and builds the UI
    /// path and a 验证系统 whose private 闪退 and 提交数据 fields take quit and report. One frame lets the
    /// built objects start before the test changes anything.
    /// </summary>
    internal static void Guard(bool quit, bool report)
    {
        玩家状态.材料 = 500;
        玩家状态.困难等级 = 2;
        玩家状态.城市威胁度 = 30f;
        玩家状态.玩家道具 = new Dictionary<int, ObscuredInt>();
        玩家状态.玩家武器 = new Dictionary<int, ObscuredInt> { { 21, 1 } };
        // A new run: no item object of an earlier test is tracked.
        typeof(玩家状态).GetField("被动道具追踪", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new Dictionary<int, Transform>());
        武器槽.主武器槽 = new List<武器槽>();
        武器槽.僚机武器槽 = new List<武器槽>();
        字典.道具 = new Dictionary<int, 配件类> { { 21, new 配件类(21, "炮", "", "", 10, 道具种类.炮台) }, { 31, new 配件类(31, "护甲", "", "", 10, 道具种类.被动道具) } };
        // Item 31's prefab is registered under its 地址 with the 道具 image and 数量 text children, so
        // adding item 31 can instantiate it.
        EngineHost.RegisterPrefab(字典.道具[31].地址, () =>
        {
            GameObject item = new GameObject("护甲");
            item.AddComponent<被动道具>();
            Ui<Image>("道具", item.transform);
            Ui<Text>("数量", item.transform);
            return item;
        });
        BmobUnity bmob = NewBmob();
        EngineHost.Build(() =>
        {
            Transform shown = Ui<Transform>("道具显示", Ui<Transform>("界面", Ui<Transform>("UI", Ui<Transform>("Canvas"))));
            Ui<Transform>("被动道具", shown);
            Ui<Transform>("道具说明", shown);
            验证系统 guard = new GameObject("验证系统").AddComponent<验证系统>();
            EngineHost.SetField(guard, "Bmob", bmob);
            EngineHost.SetField(guard, "闪退", quit);
            EngineHost.SetField(guard, "提交数据", report);
        });
        Frames(1);
    }

    [Fact]
    public void HonestChangesReportNothing_AMaterialChangePastThePlayerIsReportedAndQuits()
    {
        游戏设置.连接状态 = true;
        Guard(true, true);
        // All these changes, including a weapon and passive counts going up and down, go through
        // 玩家状态's change methods. None of them may produce a report or a quit.
        玩家状态.材料变化(10);
        玩家状态.材料变化(-200);
        玩家状态.困难等级变化(1);
        玩家状态.道具数量变化(21, 2);
        玩家状态.道具数量变化(21, -1);
        玩家状态.道具数量变化(31, 1);
        玩家状态.道具数量变化(31, 2);
        玩家状态.道具数量变化(31, -1);
        Frames(4);
        Assert.Equal(0, Rows("Ban_04").Count);
        Assert.False(EngineHost.QuitRequested);

        玩家状态.材料 = 99999; // written past 玩家状态, as a memory editor does
        // The next honest change of 1 exposes the mismatch. The report holds the resulting 100000,
        // 困难 3 from the earlier 困难等级变化, an empty IP and the name 匿名, and a quit follows because 闪退
        // is true.
        玩家状态.材料变化(1);
        Frames(4);
        var rows = Rows("Ban_04");
        Assert.Equal(1, rows.Count);
        Assert.Equal("匿名", (string)rows[0]["playerName"]);
        Assert.Equal("", (string)rows[0]["IP"]);
        Assert.Equal(100000, (int)rows[0]["材料"]);
        Assert.Equal(3, (int)rows[0]["困难"]);
        Assert.Equal(330, (int)rows[0]["分数"]);
        Assert.True(EngineHost.QuitRequested);
        Assert.True(Logged("数据异常处理:闪退"));
    }

    [Fact]
    public void OpeningAChest_IsAnHonestMaterialChange()
    {
        游戏设置.连接状态 = true;
        Guard(true, true);
        // The interact key is bound to F, and a chest costing 100 is built with a trigger collider
        // beside a player with a rigidbody. Seventy frames pass before unlock is clicked.
        字典.自定义按键组[自定义按键.交互] = KeyCode.F;
        Button unlock = null;
        EngineHost.Build(() =>
        {
            new GameObject("Main Camera").tag = "MainCamera";
            Transform info = Ui<Transform>("宝箱信息UI", GameObject.Find("Canvas").transform.Find("UI/界面"));
            unlock = info.gameObject.AddComponent<Button>();
            Ui<Text>("花费", info);
            Ui<Text>("描述", info);
            GameObject chest = new GameObject("宝箱");
            chest.AddComponent<SpriteRenderer>();
            chest.AddComponent<BoxCollider>().isTrigger = true;
            宝箱 box = chest.AddComponent<宝箱>();
            EngineHost.SetField(box, "花费", 100);
            EngineHost.SetField(box, "宝箱图片", Resources.Load("Texture/宝箱", typeof(Sprite)));
            EngineHost.SetField(box, "物品池", new 物品池类型[0]);
            GameObject player = new GameObject("Player");
            player.tag = "Player";
            player.AddComponent<BoxCollider>();
            player.AddComponent<Rigidbody>();
        });
        Frames(70);
        unlock.onClick.Invoke();
        // 500 - 100 = 400. The chest's cost went through the honest path, so a further change
        // reports nothing.
        Assert.Equal(400, (int)玩家状态.材料);
        玩家状态.材料变化(10);
        Frames(4);
        Assert.Equal(0, Rows("Ban_04").Count);
        Assert.False(EngineHost.QuitRequested);
    }

    [Fact]
    public void TheInspectorFlagsChooseReportAndOrQuit_ForEachMirror()
    {
        // The flags are {quit, report}: report only, quit only, then neither. Quit passes tamper
        // with weapon 21's count and the others with 困难等级, so both mirrors are exercised, and the
        // log shows which quit branch ran.
        foreach (var flags in new[] { new[] { false, true }, new[] { true, false }, new[] { false, false } })
        {
            EngineHost.Reset();
            Table("Ban_04");
            游戏设置.连接状态 = true;
            Guard(flags[0], flags[1]);
            if (flags[0])
            {
                // 4 is written directly and 1 is then added through 道具数量变化. The mirror expects 2
                // but finds 5.
                玩家状态.玩家武器[21] = 4;
                玩家状态.道具数量变化(21, 1);
            }
            else
            {
                // 9 is written directly and 1 is then added. The mirror expects 3 but finds 10.
                玩家状态.困难等级 = 9;
                玩家状态.困难等级变化(1);
            }
            Frames(4);
            Assert.Equal(flags[1] ? 1 : 0, Rows("Ban_04").Count);
            Assert.Equal(flags[0], EngineHost.QuitRequested);
            Assert.True(Logged(flags[0] ? "数据异常处理:闪退" : "数据异常处理:不闪退"));
        }
    }

    // Offline, blacklisted, or online with a report the store fails (sent again a second later, not at once).
    [Fact]
    public void OfflineBlacklistedOrAFailedReport_NothingIsReportedAndTheGameGoesOn()
    {
        // Pass 0 (offline) and pass 1 (blacklisted) attempt no upload. Pass 2 (online with Ban_04
        // dropped) fails once within ten frames and once more after sixty. The game does not quit
        // in any pass, even with 闪退 true.
        foreach (int i in new[] { 0, 1, 2 })
        {
            EngineHost.Reset();
            if (i == 2) DropTable("Ban_04");
            游戏设置.连接状态 = i != 0;
            游戏设置.黑名单 = i == 1;
            Guard(true, true);
            玩家状态.材料 = 99999;
            玩家状态.材料变化(1);
            Frames(10);
            Assert.Equal(i == 2 ? 1 : 0, EngineHost.Log.Count(l => l.Contains("数据异常处理:上传数据")));
            Frames(60);
            Assert.Equal(i == 2 ? 2 : 0, EngineHost.Log.Count(l => l.Contains("数据异常处理:上传数据")));
            Assert.False(EngineHost.QuitRequested);
            // The last pass dropped Ban_04, and Rows would throw reading the missing file, so rows
            // are checked only for the first two passes.
            if (i < 2) Assert.Equal(0, Rows("Ban_04").Count);
        }
    }
}

// O5 reply screens: 游戏模块 (1003–1009) and 系统模块 (10001, 10002) show what each reply holds.
public class OnlineReplyTests : OnlineTest
{
    // A list whose child 0 is the row template (with its "Text").
    static Transform List(string name)
    {
        // The inactive 样板 template is child 0, so filled rows are expected from index 1.
        Transform list = new GameObject(name).transform;
        Transform row = new GameObject("样板").transform;
        row.SetParent(list);
        row.gameObject.SetActive(false);
        Ui<Text>("Text", row);
        return list;
    }

    static string Row(Transform list, int i) { return list.GetChild(i).Find("Text").GetComponent<Text>().text; }

    [Fact]
    public void GameModule_ShowsNoticeBoardRecordUploadAndSponsors_AndAVersionOpensTheMenu()
    {
        // Scene 1 is registered so that the version reply has a main menu to load.
        EngineHost.RegisterScene(1, "主菜单", () => new GameObject("主菜单"));
        字典.机型[7] = new 机型参数类(7, "测试机", 150, 80, 1f, 1f, 操作模式.经典, 100, 10);
        字典.道具 = new Dictionary<int, 配件类> { { 21, new 配件类(21, "机炮", "", "", 10) } };
        Transform board = List("排行榜列表"), sponsors = List("赞助列表");
        Text record = null;
        ScoreWindow score = null;
        EngineHost.Build(() =>
        {
            客户端.排行榜 screen = new GameObject("排行榜").AddComponent<客户端.排行榜>();
            EngineHost.SetField(screen, "列表", board);
            record = Ui<Text>("战绩显示");
            EngineHost.SetField(screen, "战绩显示", record);
            EngineHost.SetField(new GameObject("赞助").AddComponent<客户端.获取赞助列表>(), "列表", sponsors);
            MenusScenes.DeathScreen(null);
        });
        Frames(1);
        score = new ScoreWindow();
        客户端.游戏模块 module = new 客户端.游戏模块();

        module.接收信息(1003, new 公告 { 内容 = "服务器公告" });
        Assert.Equal("服务器公告", 游戏设置.公告);

        // The first 1004 reply is an array and the second a List. The second replaces the first's
        // row, leaving the template plus two rows, the first named after its id, 4.
        module.接收信息(1004, new[] { new 排行榜基础数据(1, "甲", 500, 3725, 7, "PC", 2) });
        module.接收信息(1004, new List<排行榜基础数据> { new 排行榜基础数据(4, "甲", 520, 3725, 7, "PC", 2), new 排行榜基础数据(5, "乙", 400, 59, 99, "安卓", 2) });
        Frames(1);
        Assert.Equal(3, board.childCount); // the first list's row is gone
        Assert.Equal("4", board.GetChild(1).name);
        // A row reads rank, name, score, vehicle name (or the id 99 when 字典.机型 has none), time and
        // platform. The rank comes from position, not from the ids 4 and 5, and 3725 s = 3600 +
        // 120 + 5 gives 01:02:05.
        Assert.Equal("1  甲  520  测试机  01:02:05  PC", Row(board, 1));
        Assert.Equal("2  乙  400  99  00:00:59  安卓", Row(board, 2));

        // 1006 fills 战绩显示 line by line: 61 s shows as 00:01:01, weapon 21 shows by its 字典.道具 name,
        // the empty wingman list stays blank, and passive item 33 shows as 33x2.
        module.接收信息(1006, new 排行榜玩家战绩(new 排行榜详细数据(4, "甲", 520, 61, 7, "PC", 2, 5, 20, 9000, "0.4.0.4"),
            new[] { 21 }, new int[0], new[] { new 排行榜数据_被动道具(33, 2) }));
        Assert.Equal("甲\n分数:520\n模式:" + (游戏模式)2 + "\n载具:测试机\n时间:00:01:01\n困难等级:5\n困难进度:20\n金钱:9000\n版本:0.4.0.4"
            + "\n武器: 机炮\n僚机武器:\n被动道具: 33x2", record.text);

        // 1005 with no payload marks the score window's submit as done and disables it.
        module.接收信息(1005, null);
        Assert.Equal("成功", Label(score.Submit));
        Assert.False(score.Submit.interactable);

        module.接收信息(1009, new[] { new 赞助基础数据(3, "丙", 50, "加油") });
        Assert.Equal("丙  50  加油", Row(sponsors, 1));

        // 1007 acts only on a 游戏信息 payload. Given one, it sets 最新版本, marks the game connected,
        // clears 连接中 and loads scene 1 two frames later.
        module.接收信息(1007, new 公告()); // another type: nothing changes
        Assert.False(游戏设置.连接状态);
        module.接收信息(1007, new 游戏信息 { 游戏版本 = "0.4.0.9" });
        Assert.Equal("0.4.0.9", 游戏设置.最新版本);
        Assert.True(游戏设置.连接状态);
        Assert.False(连接服务器初始化.连接中);
        Frames(2);
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
    }

    [Fact]
    public void SystemModule_OpensTheDialog_AndPostsTheServerMessageForItsTime()
    {
        Text title = null, content = null;
        Button confirm = null, cancel = null;
        Transform messages = List("消息列表");
        客户端.系统模块 module = null;
        EngineHost.Build(() =>
        {
            确认面板 dialog = new GameObject("确认面板").AddComponent<确认面板>();
            // The dialog starts far from the origin, so opening it must move it back to local
            // position zero.
            dialog.transform.position = new Vector3(3000, 3000, 0);
            dialog.确认按钮 = confirm = Ui<Button>("确认", dialog.transform);
            dialog.取消按钮 = cancel = Ui<Button>("取消", dialog.transform);
            dialog.标题 = title = Ui<Text>("标题", dialog.transform);
            dialog.内容 = content = Ui<Text>("内容", dialog.transform);
            系统消息面板 panel = new GameObject("系统消息面板").AddComponent<系统消息面板>();
            EngineHost.SetField(panel, "样板", messages.GetChild(0));
            EngineHost.SetField(panel, "列表", messages);
            module = new GameObject("系统模块").AddComponent<客户端.系统模块>();
        });
        Frames(1);

        // 10001 opens 确认面板 with the reply's title and text and with only its confirm button
        // showing.
        module.接收信息(10001, new 服务器返回信息(0, "维护", "今晚维护"));
        Assert.Equal("维护", title.text);
        Assert.Equal("今晚维护", content.text);
        Assert.True(confirm.gameObject.activeSelf);
        Assert.False(cancel.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, 确认面板.脚本.transform.localPosition);

        // Of the two 10002 replies, only the 服务器返回信息 adds a message row. After 130 more frames
        // that row is gone and only the template remains.
        module.接收信息(10002, new 服务器返回信息(2, "", "欢迎"));
        module.接收信息(10002, "not a reply");
        Frames(2);
        Assert.Equal(2, messages.childCount);
        Assert.Equal("欢迎", Row(messages, 1));
        Frames(130);
        Assert.Equal(1, messages.childCount);
    }
}

// O6 rewarded video against the ad stand-in; O7 the small online helpers.
public class OnlineHelperTests : OnlineTest
{
    [Fact]
    public void PlayAd_ShowsTheAdPanel_AndWithNoAdNoRewardComes()
    {
        // The panel starts inactive so that activeSelf shows 播放广告 opened it.
        GameObject panel = new GameObject("广告面板");
        panel.SetActive(false);
        广告_sigmob ad = null;
        EngineHost.Build(() =>
        {
            ad = new GameObject("广告").AddComponent<广告_sigmob>();
            EngineHost.SetField(ad, "广告ID", "reward-1");
            EngineHost.SetField(ad, "广告面板", panel);
        });
        Frames(1);
        int ended = 0;
        UnityEngine.Events.UnityEvent onEnd = new UnityEngine.Events.UnityEvent();
        onEnd.AddListener(() => ended++);

        // The load is requested and no ad is ready: nothing plays, the panel shows, no reward comes.
        ad.播放广告(onEnd, new UnityEngine.Events.UnityEvent());
        Assert.True(panel.activeSelf);
        Frames(3);
        Assert.Equal(0, ended);
    }

    [Fact]
    public void OpenPage_PrintsItsAddress_AndLocalIpShowsThisMachinesIPv4()
    {
        Button open = null;
        Text ip = null;
        EngineHost.Build(() =>
        {
            open = Ui<Button>("打开B站");
            open.onClick.AddListener(open.gameObject.AddComponent<打开B站页面>().打开B站);
            ip = Ui<Text>("本机IP");
            EngineHost.SetField(ip.gameObject.AddComponent<本机IP>(), "cs", ip);
        });
        // Console output is captured and restored in finally, because the page opening prints its
        // request there.
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter printed = new System.IO.StringWriter();
        System.Console.SetOut(printed);
        try
        {
            open.onClick.Invoke();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        Assert.Contains("OpenURL: https://space.example/creator", printed.ToString());

        Frames(1);
        // Collects every IPv4 unicast address on this machine's interfaces. After one frame, 本机IP
        // must show one of them.
        var own = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
            .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
            .Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Select(a => a.ToString()).ToList();
        Assert.Contains(ip.text, own); // in the tests' private network namespace: 127.0.0.1, the only one
    }
}
