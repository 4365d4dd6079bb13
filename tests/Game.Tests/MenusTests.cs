// Jobs M1-M9: the start, the menus, settings and saves, run from the main menu (MenusScenes) on the stand-in.
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class MenusTests : EngineTest
{
    /// <summary>
    /// Holds the key down for exactly one frame, so any code that checks keys in that frame sees it
    /// as pressed.
    /// </summary>
    static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frames(1);
        EngineHost.ReleaseKey(key);
    }

    // The mode button, the first vehicle, the start button clicked during a frame; the mode's scene loads on the next.
    static void StartRun(int mode)
    {
        // Index 2 is the mode whose scene is 无尽模式, which is build index 3, since the mode scenes
        // start at build index 2.
        MainMenuScene.模式按钮[mode].onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);
    }

    // The next launch: the player stops, a new process starts with the statics' defaults, the menu loads again.
    static void Restart()
    {
        // The menu is built again without the game window, so the tests that use Restart check
        // only the menu and what was saved.
        EngineHost.Quit();
        EngineHost.Reset();
        MenusScenes.MainMenu();
    }

    string Saved(string folder, string file) { return File.ReadAllText(Path.Combine(DataDir, folder, file)); }

    [Fact]
    public void M1_TheStartLoadsTheMainMenuWithItsManagers()
    {
        // Only the main menu's own scenes are registered here, not MenusScenes' window or mode
        // scenes, so the test shows that scene 0 hands over to scene 1 by itself.
        MainMenuScene.Register();
        EngineHost.LoadScene(0);
        Frames(30);

        Assert.Equal(1, EngineHost.ActiveSceneIndex);
        Assert.Equal(0, EngineHost.ErrorCount);
        Assert.Equal("左键", 字典.按键名称[KeyCode.Mouse0]);
        Assert.True(字典.机型[1].解锁);
        Assert.False(字典.机型[102].解锁);
        Assert.False(字典.道具.ContainsKey(100001));
        Assert.NotNull(成就系统.脚本);
        Assert.Equal("输入消息面板", 输入消息面板.脚本.name);
        Assert.Equal("确认面板", 确认面板.脚本.name);
        Assert.NotNull(系统消息面板.脚本);
        Assert.Same(GameObject.Find("加载机型").transform, 玩家状态.Player);
        // The config file must already exist after the first 30 frames, so the start writes it
        // without any settings change.
        Assert.Contains("\"0.4.0.4\"", Saved("Config", "config"));

        // The quit button must lead to a quit request within 600 frames of 1/60 s, and the count
        // that RunFrames returns must be 0.
        MainMenuScene.退出按钮.onClick.Invoke();
        Assert.Equal(0, EngineHost.RunFrames(600, 1f / 60f));
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void M2_ModeAndVehicleStartTheModeSceneWithAFreshPlayer()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // Values far from the defaults, so the asserts after the start show that a run resets 材料
        // and 困难等级 to 1.
        玩家状态.材料 = 5000;
        玩家状态.困难等级 = 7;
        MainMenuScene.模式按钮[2].onClick.Invoke();
        Assert.Equal(游戏模式.无尽模式, 游戏设置.游戏模式);
        Transform 菜单 = MainMenuScene.机型菜单.transform, 列表 = 菜单.Find("列表");
        Assert.True(菜单.GetComponent<Animator>().GetBool("皮肤选择UI"));
        Assert.Equal("1", 列表.GetChild(0).name);
        Assert.Equal("战车", 菜单.Find("名称").GetComponent<Text>().text);
        Assert.Equal(0.2f, 菜单.Find("生命/进度").GetComponent<Image>().fillAmount, 3);

        // A locked vehicle shows its unlock condition and stays unchosen (the row's click).
        Assert.True(列表.GetChild(1).Find("锁定").gameObject.activeSelf);
        // The row's click handler is called directly: a locked row opens the confirm dialog with
        // only its confirm button and leaves the chosen ID at 1.
        MainMenuScene.机型菜单.选择机型(列表.GetChild(1));
        Assert.Equal("解锁条件:在梦魇模式中至少打到37关", 确认面板.脚本.内容.text);
        Assert.False(确认面板.脚本.取消按钮.gameObject.activeSelf);
        Assert.Equal(1, 加载机型.加载机型ID);

        // The 机型组101 button is what changes the chosen vehicle; the player built on the next start
        // must have 101's controls and collider.
        菜单.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(101, 加载机型.加载机型ID);
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);

        Assert.Equal("无尽模式", EngineHost.ActiveSceneName);
        // 5000 and 7 from before the start are now 1 and 1, which proves a new run resets the
        // player's state.
        Assert.Equal(1, (int)玩家状态.材料);
        Assert.Equal(1, (int)玩家状态.困难等级);
        Assert.Equal(1000, (int)玩家状态.生命);
        Assert.Equal(操作模式.战机, 操作.操作_模式);
        var 玩家 = GameObject.Find("加载机型");
        Assert.True(玩家.activeSelf);
        Assert.Equal(new Vector3(2, 3, 6), 玩家.GetComponent<BoxCollider>().size);
        Assert.NotNull(玩家.transform.Find("攻击模块"));
        Assert.Equal(1f, MenusScenes.窗口.alpha);
        Assert.NotNull(成就系统.脚本);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M3_QualityResolutionZoomAndDamageNumbers()
    {
        // Both values are set before MainMenu, so the settings menu reads them while it builds its
        // first highlight.
        游戏设置.伤害显示 = true;
        摄像机.当前相机缩放 = 12;
        MenusScenes.MainMenu(window: true);
        Frames(1);
        // At start the highlight shows the current level (5: 高) and zoom (12: 高).
        Assert.False(MenusScenes.按钮["画质高"].interactable);
        Assert.False(MenusScenes.按钮["视野高"].interactable);

        // The low button passes level 0 from MenusScenes' table {0, 2, 5}; the pressed button
        // turns non-interactable and the earlier one becomes interactable again.
        MenusScenes.Click("画质低");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(MenusScenes.按钮["画质低"].interactable);
        Assert.True(MenusScenes.按钮["画质高"].interactable);

        // The low zoom button passes 5 from {5, 10, 15}; the value changes at once, but the
        // camera's orthographic size reaches it only over frames, which is why there are 120
        // frames and a 1-digit tolerance.
        MenusScenes.Click("视野低");
        Assert.Equal(5f, 摄像机.当前相机缩放);
        Frames(120);
        Assert.Equal(5f, Camera.main.orthographicSize, 1);

        // Each click flips 伤害显示; after the first it is false and the switch image is plain white,
        // and the second click brings it back to true.
        MenusScenes.Click("伤害显示");
        Assert.False(游戏设置.伤害显示);
        Assert.Equal(new Color(1, 1, 1, 1), (Color)MenusScenes.设置.transform.parent.Find("伤害显示").GetComponent<Image>().color);
        MenusScenes.Click("伤害显示");
        Assert.True(游戏设置.伤害显示);

        var 分辨率 = MenusScenes.设置.transform.parent.Find("分辨率").GetComponent<Dropdown>();
        // Setting value fires onValueChanged, and option 1 is "1280x720" in the order MenusScenes
        // adds them, so the screen size follows right away.
        分辨率.value = 1;
        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M4_TabAndEscOpenOnePanelAndPauseTheGame()
    {
        MenusScenes.MainMenu(window: true, run: true);
        StartRun(2);
        // Tab opens the content panel and pauses the game with a time scale of 0; Esc then closes
        // whatever panel is open and sets the time scale back to 1.
        Key(KeyCode.Tab);
        Assert.True(MenusScenes.内容.GetBool("是否打开"));
        Assert.Equal(0f, Time.timeScale);
        Key(KeyCode.Escape);
        Assert.False(UI管理.是否打开UI);
        Assert.Equal(1f, Time.timeScale);

        // Esc opens the menu; Tab is ignored while it is open; Esc closes it.
        Key(KeyCode.Escape);
        Key(KeyCode.Tab);
        Assert.True(UI管理.是否打开UI);
        Assert.True(MenusScenes.UI.菜单界面.GetBool("是否打开"));
        Assert.False(MenusScenes.内容.GetBool("是否打开"));
        Key(KeyCode.Escape);
        Assert.False(UI管理.是否打开UI);

        // The death screen stays on Esc.
        UI管理.打开死亡界面(MenusScenes.死亡);
        Key(KeyCode.Escape);
        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void M4_MultiplayerDoesNotPause()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // Index 6 loads 模式场景[5], 多人模式_无尽; a panel still opens there, but the time scale stays at
        // 1.
        StartRun(6);
        Assert.Equal("多人模式_无尽", EngineHost.ActiveSceneName);
        Key(KeyCode.Tab);
        Assert.True(UI管理.是否打开UI);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void M4_SuicideFromTheSettingsMenuEndsTheRunOnce()
    {
        MenusScenes.MainMenu(window: true, run: true);
        StartRun(2);
        Key(KeyCode.Escape);
        // The damage display is set before the click so that the click turns it off during the
        // run.
        游戏设置.伤害显示 = true;
        MenusScenes.Click("伤害显示");
        MenusScenes.Click("自杀");
        Assert.Equal("确认返回菜单", 确认面板.脚本.标题.text);
        // Confirm is pressed twice, yet only one record may be saved, so a second confirm must not
        // end the run again.
        确认面板.脚本.确认按钮.onClick.Invoke();
        确认面板.脚本.确认按钮.onClick.Invoke();
        Frames(1);

        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.False(玩家状态.Player.GetComponent<Collider>().enabled);
        Assert.Single(JsonMapper.ToObject<个人战绩类[]>(Saved("Save", "个人战绩")));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M2_M4_BackToTheMenuKeepsOnePlayerAndOneWindow_SoTheDeathScreenStaysOnEsc()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // Going to the menu and starting again must not leave a second player or a second window;
        // the player must be the same 加载机型 object and Esc must still not close the death screen.
        StartRun(2);
        MenusScenes.Click("设置_返回菜单");
        Frames(2);
        StartRun(2);
        Assert.Same(GameObject.Find("加载机型").transform, 玩家状态.Player);
        MenusScenes.Click("自杀");
        确认面板.脚本.确认按钮.onClick.Invoke();
        Frames(1);
        Key(KeyCode.Escape);
        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M4_DeathMenuRestartsOrGoesBackToTheMenu()
    {
        MenusScenes.MainMenu(window: true, run: true);
        StartRun(2);
        // This value must be back to 1 after the death menu's restart, which shows that the
        // restart goes through a new run's reset.
        玩家状态.材料 = 777;
        UI管理.打开死亡界面(MenusScenes.死亡);
        MenusScenes.Click("重新开始");
        Frames(2);
        Assert.False(UI管理.是否打开UI);
        Assert.False(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(1, (int)玩家状态.材料);
        Assert.Equal("无尽模式", EngineHost.ActiveSceneName);

        UI管理.打开死亡界面(MenusScenes.死亡);
        // Going back from the death screen lands on build index 1 with no panel open, and 30 more
        // frames must log no errors.
        MenusScenes.Click("返回菜单");
        Frames(2);
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
        Assert.False(UI管理.是否打开UI);
        Frames(30);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M5_ConfirmCancelAndInputDialogs()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // The input dialog hands the typed text to its caller: a room number that is no number joins nothing (N8).
        MainMenuScene.模式菜单.transform.Find("服务器_加入游戏").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("请输入服务器房间号", 输入消息面板.脚本.标题.text);
        Assert.Equal(Vector3.zero, 输入消息面板.脚本.transform.localPosition);
        输入消息面板.脚本.inputField.text = "abc";
        输入消息面板.脚本.确认按钮.onClick.Invoke();
        Assert.Equal(游戏模式.多人模式_无尽, 游戏设置.游戏模式);
        Assert.Null(客户端.NetManager.Instance.client);
        Assert.Equal(new Vector3(3000, 3000, 0), 输入消息面板.脚本.transform.position);

        // A confirm callback may open its dialog again: the reopened dialog's confirm runs the new callback.
        int 再次 = 0;
        UnityEvent 第一个 = new UnityEvent(), 第二个 = new UnityEvent();
        // Each first callback opens the same dialog again from inside its confirm, so the dialog
        // must still be on screen afterwards and the second confirm must run only the new
        // callback: 再次 becomes 1 and 房间号 becomes "42".
        第一个.AddListener(() => 确认面板.打开("再次", "", 确认面板.面板类型.确认, 第二个));
        第二个.AddListener(() => 再次++);
        确认面板.打开("首次", "", 确认面板.面板类型.确认, 第一个);
        确认面板.脚本.确认按钮.onClick.Invoke();
        Assert.Equal(Vector3.zero, 确认面板.脚本.transform.localPosition);
        确认面板.脚本.确认按钮.onClick.Invoke();
        Assert.Equal(1, 再次);
        string 房间号 = null;
        输入消息面板.脚本.打开面板("首次", "", 确认面板.面板类型.确认, t => 输入消息面板.脚本.打开面板("再次", "", 确认面板.面板类型.确认, t2 => 房间号 = t2));
        输入消息面板.脚本.确认按钮.onClick.Invoke();
        输入消息面板.脚本.inputField.text = "42";
        输入消息面板.脚本.确认按钮.onClick.Invoke();
        Assert.Equal("42", 房间号);

        // Cancel: nothing happens and the dialog leaves the screen.
        StartRun(2);
        MenusScenes.Click("自杀");
        Assert.Equal(Vector3.zero, 确认面板.脚本.transform.localPosition);
        Assert.True(确认面板.脚本.取消按钮.gameObject.activeSelf);
        确认面板.脚本.取消按钮.onClick.Invoke();
        Assert.Equal(new Vector3(3000, 3000, 0), 确认面板.脚本.transform.position);
        Assert.False(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M5_SystemMessagesShowOnePerFrameAndVanishAfterTheirTime()
    {
        MenusScenes.MainMenu();
        Transform 列表 = 系统消息面板.脚本.transform.Find("列表");
        // Both messages are added in one frame but show up one per frame: 1 child after the first
        // frame, 2 after the second.
        系统消息面板.脚本.添加消息("一", 1f);
        系统消息面板.脚本.添加消息("二", 3f);
        Frames(1);
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("一", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Frames(1);
        Assert.Equal(2, 列表.childCount);
        // After 62 frames only the 1-second message has gone; 120 more frames take the 3-second
        // one away too, leaving 0.
        Frames(60);
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("二", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Frames(120);
        Assert.Equal(0, 列表.childCount);
    }

    [Fact]
    public void M6_AnAchievementInARunShowsAndUnlocksItsVehicleOnceAndBothSurviveARestart()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // Mode 5 with vehicle 101 is the pair that M6_TheAchievementNeedsItsModeAndVehicle shows
        // is needed for this achievement.
        MainMenuScene.模式按钮[5].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);
        // 19 rises of 100, then one drop and one rise; the achievement shows once in 成就列表 and
        // unlocks vehicle 102.
        for (int i = 1; i < 20; i++) 玩家状态.城市威胁度变化(100);
        玩家状态.城市威胁度变化(-100);
        玩家状态.城市威胁度变化(100);

        Transform 列表 = GameObject.Find("成就列表").transform;
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("成就_奔跑吧风暴雨燕", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Assert.True(字典.机型[102].解锁);

        // After a restart 102 is still unlocked and the achievement still completed, so both were
        // saved, but the list that shows achievements starts empty.
        Restart();
        Assert.True(字典.机型[102].解锁);
        Assert.False(字典.机型[2].解锁);
        Assert.True(成就系统.脚本.成就列表[成就类.成就名称类型.成就_奔跑吧风暴雨燕].完成状态);
        Assert.False(成就系统.脚本.成就列表[成就类.成就名称类型.老白也无法触及的高度].完成状态);
        Assert.Equal(0, GameObject.Find("成就列表").transform.childCount);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M6_TheAchievementNeedsItsModeAndVehicle()
    {
        MenusScenes.MainMenu();
        // Mode 2 gets the same 19 rises of 100, but it is the wrong mode.
        MainMenuScene.模式按钮[2].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        for (int i = 1; i < 20; i++) 玩家状态.城市威胁度变化(100);
        // 无尽梦魇, and the picker opens on vehicle 1.
        MainMenuScene.模式按钮[5].onClick.Invoke();
        // In mode 5 the vehicle is back to 1, so the drop and rise here unlock nothing either, and
        // no 成就 file is written.
        玩家状态.城市威胁度变化(-100);
        玩家状态.城市威胁度变化(100);
        Assert.False(字典.机型[102].解锁);
        Assert.False(File.Exists(Path.Combine(DataDir, "Save", "成就")));
    }

    [Fact]
    public void M7_TheManualListsItsGroupsAndShowsAGroupsPictures()
    {
        游戏说明书 说明书 = null;
        Transform 组列表 = null, 图鉴列表 = null;
        Sprite a = Resources.Load<Sprite>("图/a"), b = Resources.Load<Sprite>("图/b"), c = Resources.Load<Sprite>("图/c");
        EngineHost.Build(() =>
        {
            说明书 = new GameObject("游戏说明书").AddComponent<游戏说明书>();
            组列表 = MainMenuScene.Row(说明书.transform, "组列表", true).transform;
            MainMenuScene.Row(组列表, "模板", false, "Text").AddComponent<Button>();
            图鉴列表 = MainMenuScene.Row(说明书.transform, "图鉴列表", true).transform;
            EngineHost.SetField(说明书, "组列表", 组列表);
            EngineHost.SetField(说明书, "图鉴列表", 图鉴列表);
            EngineHost.SetField(说明书, "图鉴样式", MainMenuScene.Ui<Image>(说明书.transform, "图鉴样式").transform);
            EngineHost.SetField(说明书, "说明书组", new[]
            {
                new 说明书图鉴组 { 组名称 = "武器", 图鉴组 = new[] { a, b } },
                new 说明书图鉴组 { 组名称 = "空", 图鉴组 = new Sprite[0] },
                new 说明书图鉴组 { 组名称 = "敌人", 图鉴组 = new[] { c } },
            });
        });
        Frames(1);
        // 3 children are the template row plus the buttons for groups 0 and 2: the empty group
        // gets no button, and each button is named by its group's index, so "2" holds 敌人.
        Assert.Equal(3, 组列表.childCount);
        Assert.Equal("敌人", 组列表.Find("2/Text").GetComponent<Text>().text);
        Assert.Null(组列表.Find("1"));

        // A group button's click: its pictures, the button off, the others on.
        说明书.选择组(组列表.Find("0"));
        说明书.选择组(组列表.Find("2"));
        Assert.Same(c, 图鉴列表.GetChild(0).GetComponent<Image>().overrideSprite);
        Assert.False(图鉴列表.GetChild(1).gameObject.activeSelf);
        Assert.False(组列表.Find("2").GetComponent<Button>().interactable);
        Assert.True(组列表.Find("0").GetComponent<Button>().interactable);
        说明书.关闭();
        Assert.False(说明书.gameObject.activeSelf);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M8_DebugModeKeysAndPanel()
    {
        // Debug mode adds item 100001 and shows the debug panel only once a run has started.
        MenusScenes.MainMenu(window: true, debug: true, run: true);
        Assert.True(字典.道具.ContainsKey(100001));
        Assert.False(MenusScenes.调试.gameObject.activeSelf);
        StartRun(2);
        // Mode 2 is build index 3, since the mode scenes start at 2.
        Assert.Equal(3, EngineHost.ActiveSceneIndex);
        Assert.True(MenusScenes.调试.gameObject.activeSelf);

        // B raises 困难等级 from the run's 1 to 2, and L moves the 作弊菜单 to 776 and back to the 2000
        // that MenusScenes sets.
        Key(KeyCode.B);
        Assert.Equal(2, (int)玩家状态.困难等级);
        Key(KeyCode.L);
        Assert.Equal(new Vector3(776, 0, 0), MenusScenes.UI.作弊菜单.localPosition);
        Key(KeyCode.L);
        Assert.Equal(new Vector3(2000, 0, 0), MenusScenes.UI.作弊菜单.localPosition);

        // The panel's buttons: money, a dummy target above the player, a monster from its row.
        MenusScenes.调试.按钮_加钱();
        Assert.Equal(100001, (int)玩家状态.材料);
        MenusScenes.调试.按钮_靶子();
        Transform 靶子 = 生物列表.脚本.敌人列表[0];
        Assert.Equal(玩家状态.Player.position + Vector3.up * 5, 靶子.position);
        Transform 行 = MenusScenes.调试.transform.Find("怪物列表/0");
        Assert.Equal("怪物", 行.Find("名称").GetComponent<Text>().text);
        // The monster row's button spawns its 目标 prefab under the 敌人组 that every mode scene made
        // by MenusScenes creates.
        MenusScenes.调试.按钮_生成怪物(行);
        Assert.Equal("怪物(Clone)", GameObject.Find("敌人组").transform.GetChild(0).name);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M9_ScreenHelpersFollowTheResolutionAndTheGameWindowHidesInTheMenu()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // In the menu the game window is hidden: alpha 0 and no raycasts.
        Assert.Equal(0f, MenusScenes.窗口.alpha);
        Assert.False(MenusScenes.窗口.blocksRaycasts);
        RectTransform 面板 = null, 全屏 = null;
        EngineHost.Build(() =>
        {
            面板 = new GameObject("面板").AddComponent<RectTransform>();
            面板.sizeDelta = new Vector2(1920, 100);
            面板.gameObject.AddComponent<自适应分辨率>();
            全屏 = new GameObject("全屏").AddComponent<RectTransform>();
            var 调整 = new GameObject("屏幕比例调整").AddComponent<屏幕比例调整>();
            EngineHost.SetField(调整, "调整宽", new Transform[] { 全屏 });
            EngineHost.SetField(调整, "调整宽高", new Transform[0]);
        });
        // At 2560x1080 the panel's width goes from 1920 to the screen width while its height of
        // 100 stays, and the full-screen rect takes the whole screen size.
        Screen.SetResolution(2560, 1080, true);
        Frames(1);
        Assert.Equal(new Vector2(2560, 100), 面板.sizeDelta);
        Assert.Equal(new Vector2(2560, 1080), 全屏.sizeDelta);
        float size = Camera.main.orthographicSize;
        // The camera ratio is the view in world units: height = orthographic size, and width =
        // 2560 pixels / (1080 / size) pixels per unit.
        Assert.Equal(new Vector2(2560 / (1080 / size), size), 自适应分辨率.摄像机比例);

        StartRun(2);
        Assert.Equal(1f, MenusScenes.窗口.alpha);
        Assert.True(MenusScenes.窗口.interactable);
    }

    [Fact]
    public void M9_SoundAndEffectHelpers()
    {
        MenusScenes.MainMenu();
        // 一次 gets 0.5 × 0.8 = 0.4, and 循环, with its own volume of 0.5, gets 0.5 × 0.8 × 0.5 = 0.2.
        游戏设置.主音量 = 0.5f;
        游戏设置.音效音量 = 0.8f;
        AudioSource 一次 = null, 循环 = null, 音高 = null;
        Light 灯 = null;
        Transform 转 = null, 跟随 = null;
        GameObject 销毁 = null;
        AudioClip clip = Resources.Load<AudioClip>("音效/a");
        EngineHost.Build(() =>
        {
            var s = new GameObject("一次").AddComponent<播放音效>();
            s.音效组 = new[] { clip };
            EngineHost.SetField(s, "是否启用时播放", true);
            一次 = s.gameObject.AddComponent<AudioSource>();
            s = new GameObject("循环").AddComponent<播放音效>();
            s.音效组 = new[] { clip };
            EngineHost.SetField(s, "是否循环播放", true);
            EngineHost.SetField(s, "音量", 0.5f);
            循环 = s.gameObject.AddComponent<AudioSource>();
            灯 = new GameObject("灯").AddComponent<Light>();
            灯.intensity = 2;
            灯.gameObject.AddComponent<EpicToonFX.ETFXLightFade>();
            音高 = new GameObject("音高").AddComponent<AudioSource>();
            音高.gameObject.AddComponent<EpicToonFX.ETFXPitchRandomizer>();
            var r = new GameObject("转").AddComponent<EpicToonFX.ETFXRotation>();
            r.rotateVector = new Vector3(0, 0, 90);
            转 = r.transform;
            销毁 = new GameObject("销毁");
            销毁.AddComponent<自动销毁>().生命周期 = 0.5f;
            跟随 = new GameObject("跟随").AddComponent<物体跟随玩家>().transform;
        });
        玩家状态.Player.position = new Vector3(3, 4, 0);
        Assert.Equal(0.4f, 一次.volume, 3);
        Assert.Same(clip, 一次.clip);
        Assert.Equal(0.2f, 循环.volume, 3);
        Frames(2);
        // A destroyed Unity object compares equal to null, so these asserts check that the object
        // is gone, not that a reference was cleared.
        Assert.True(一次 == null);
        Assert.True(音高.pitch >= 0.9f && 音高.pitch <= 1.1f && 音高.pitch != 1f);
        Assert.Equal(new Vector3(3, 4, 0), 跟随.position);
        // With the effect volume at 0.4, 循环 must reach 0.5 × 0.4 × 0.5 = 0.1 and keep playing.
        游戏设置.音效音量 = 0.4f;
        Frames(34);
        Assert.Equal(0.1f, 循环.volume, 3);
        Assert.True(循环.isPlaying);
        Assert.True(灯 == null);
        Assert.True(销毁 == null);
        // 54 degrees is 90 degrees per second over 0.6 s, the time the 36 frames since the build
        // give at 1/60 s each; by then the 0.5 s object and the fading light are gone.
        Assert.Equal(54f, 转.eulerAngles.z, 0);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M9_TheEffectPreviewBrowsesWithItsKeys()
    {
        特效包预览 预览 = null;
        // Each prefab is registered with no path and named after its index, so the preview shows
        // 特效0 first.
        GameObject[] 特效 = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            string name = "特效" + i;
            特效[i] = EngineHost.RegisterPrefab(null, () => new GameObject(name));
        }
        EngineHost.Build(() =>
        {
            预览 = new GameObject("特效包预览").AddComponent<特效包预览>();
            EngineHost.SetField(预览, "名称显示", MainMenuScene.Ui<Text>(预览.transform, "名称"));
            EngineHost.SetField(预览, "进度", MainMenuScene.Ui<Text>(预览.transform, "进度"));
            EngineHost.SetField(预览, "特效组", 特效);
        });
        Frames(1);
        Assert.NotNull(预览.transform.Find("特效0"));
        // A from the first effect wraps to the last one, "3/3", replacing 特效0 with 特效2; D then
        // wraps forward to 特效0 again.
        Key(KeyCode.A);
        Frames(1);
        Assert.Equal("3/3", 预览.transform.Find("进度").GetComponent<Text>().text);
        Assert.Null(预览.transform.Find("特效0"));
        Assert.NotNull(预览.transform.Find("特效2"));
        Key(KeyCode.D);
        Assert.Equal("特效0", 预览.transform.Find("名称").GetComponent<Text>().text);
        // Space hides the current effect, and it is active again after 8 frames.
        Key(KeyCode.Space);
        Assert.False(预览.transform.Find("特效0").gameObject.activeSelf);
        Frames(8);
        Assert.True(预览.transform.Find("特效0").gameObject.activeSelf);
    }
}
