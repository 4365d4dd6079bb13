// Jobs M1-M9: the start, the menus, settings and saves, run from the main menu (MenusScenes) on the stand-in.
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTests : EngineTest
{
    static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frames(1);
        EngineHost.ReleaseKey(key);
    }

    // The mode button, the first vehicle, the start button; the mode's scene loads on the next frame.
    static void StartRun(int mode)
    {
        MainMenuScene.模式按钮[mode].onClick.Invoke();
        MainMenuScene.开始按钮.onClick.Invoke();
        Frames(2);
    }

    // The next launch: the player stops, a new process starts with the statics' defaults, the menu loads again.
    static void Restart(bool window = false)
    {
        EngineHost.Quit();
        EngineHost.Reset();
        游戏设置.音乐音量 = 1f;
        MenusScenes.MainMenu(window);
    }

    string Saved(string folder, string file) { return File.ReadAllText(Path.Combine(DataDir, folder, file)); }

    [Fact]
    public void M1_TheStartLoadsTheMainMenuWithItsManagers()
    {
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
        Assert.Contains("\"0.4.0.4\"", Saved("Config", "config"));
    }

    [Fact]
    public void M2_ModeAndVehicleStartTheModeSceneWithAFreshPlayer()
    {
        MenusScenes.MainMenu(window: true, run: true);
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
        MainMenuScene.机型菜单.选择机型(列表.GetChild(1));
        Assert.Equal("解锁条件:在梦魇模式中至少打到37关", 确认面板.脚本.内容.text);
        Assert.False(确认面板.脚本.取消按钮.gameObject.activeSelf);
        Assert.Equal(1, 加载机型.加载机型ID);

        菜单.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(101, 加载机型.加载机型ID);
        MainMenuScene.开始按钮.onClick.Invoke();
        Frames(2);

        Assert.Equal("无尽模式", EngineHost.ActiveSceneName);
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
    public void M3_VolumeIsSavedAndReadBackAtTheNextLaunch()
    {
        MenusScenes.MainMenu(window: true);
        Frames(1);
        Assert.Equal(1f, MenusScenes.音乐.value);
        MenusScenes.音乐.value = 0.3f;
        Assert.Equal("30%", MenusScenes.音乐.transform.parent.Find("进度显示/Text").GetComponent<Text>().text);
        Assert.Equal(0.3, (double)JsonMapper.ToObject(Saved("Config", "config"))["音乐音量"], 3);

        Restart(window: true);
        Frames(1);
        Assert.Equal(0.3f, 游戏设置.音乐音量, 3);
        Assert.Equal(1f, 游戏设置.音效音量);
        Assert.Equal(0.3f, MenusScenes.音乐.value, 3);
    }

    [Fact]
    public void M3_QualityResolutionZoomAndDamageNumbers()
    {
        游戏设置.伤害显示 = true;
        摄像机.当前相机缩放 = 12;
        MenusScenes.MainMenu(window: true);
        Frames(1);
        // At start the highlight shows the current level (5: 高) and zoom (12: 高).
        Assert.False(MenusScenes.按钮["画质高"].interactable);
        Assert.False(MenusScenes.按钮["视野高"].interactable);

        MenusScenes.Click("画质低");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(MenusScenes.按钮["画质低"].interactable);
        Assert.True(MenusScenes.按钮["画质高"].interactable);

        MenusScenes.Click("视野低");
        Assert.Equal(5f, 摄像机.当前相机缩放);
        Frames(120);
        Assert.Equal(5f, Camera.main.orthographicSize, 1);

        MenusScenes.Click("伤害显示");
        Assert.False(游戏设置.伤害显示);
        Assert.Equal(new Color(1, 1, 1, 1), (Color)MenusScenes.设置.transform.parent.Find("伤害显示").GetComponent<Image>().color);
        MenusScenes.Click("伤害显示");
        Assert.True(游戏设置.伤害显示);

        var 分辨率 = MenusScenes.设置.transform.parent.Find("分辨率").GetComponent<Dropdown>();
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
        MenusScenes.Click("自杀");
        Assert.Equal("确认返回菜单", 确认面板.脚本.标题.text);
        确认面板.脚本.确认按钮.onClick.Invoke();
        确认面板.脚本.确认按钮.onClick.Invoke();
        Frames(1);

        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.False(玩家状态.Player.GetComponent<Collider>().enabled);
        Assert.Single(JsonMapper.ToObject<个人战绩类[]>(Saved("Save", "个人战绩")));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void M4_DeathMenuRestartsOrGoesBackToTheMenu()
    {
        MenusScenes.MainMenu(window: true, run: true);
        StartRun(2);
        玩家状态.材料 = 777;
        UI管理.打开死亡界面(MenusScenes.死亡);
        MenusScenes.Click("重新开始");
        Frames(2);
        Assert.False(UI管理.是否打开UI);
        Assert.False(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(1, (int)玩家状态.材料);
        Assert.Equal("无尽模式", EngineHost.ActiveSceneName);

        UI管理.打开死亡界面(MenusScenes.死亡);
        MenusScenes.Click("返回菜单");
        Frames(2);
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
        Assert.False(UI管理.是否打开UI);
    }

    [Fact]
    public void M5_ConfirmCancelAndInputDialogs()
    {
        MenusScenes.MainMenu(window: true, run: true);
        // The input dialog hands the typed text to its caller: a room number that is no number joins nothing.
        MainMenuScene.模式菜单.transform.Find("服务器_加入游戏").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("请输入服务器房间号", 输入消息面板.脚本.标题.text);
        Assert.Equal(Vector3.zero, 输入消息面板.脚本.transform.localPosition);
        输入消息面板.脚本.inputField.text = "abc";
        输入消息面板.脚本.确认按钮.onClick.Invoke();
        Assert.Equal(游戏模式.多人模式_无尽, 游戏设置.游戏模式);
        Assert.Null(客户端.NetManager.Instance.client);
        Assert.Equal(new Vector3(3000, 3000, 0), 输入消息面板.脚本.transform.position);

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
        系统消息面板.脚本.添加消息("一", 1f);
        系统消息面板.脚本.添加消息("二", 3f);
        Frames(1);
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("一", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Frames(1);
        Assert.Equal(2, 列表.childCount);
        Frames(60);
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("二", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Frames(120);
        Assert.Equal(0, 列表.childCount);
    }

    [Fact]
    public void M6_AnAchievementUnlocksItsVehicleOnceAndBothSurviveARestart()
    {
        MenusScenes.MainMenu();
        MainMenuScene.模式按钮[5].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        for (int i = 1; i < 20; i++) 玩家状态.城市威胁度变化(100);
        玩家状态.城市威胁度变化(-100);
        玩家状态.城市威胁度变化(100);

        Transform 列表 = GameObject.Find("成就列表").transform;
        Assert.Equal(1, 列表.childCount);
        Assert.Equal("成就_奔跑吧风暴雨燕", 列表.GetChild(0).Find("Text").GetComponent<Text>().text);
        Assert.True(字典.机型[102].解锁);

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
        MainMenuScene.模式按钮[2].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        for (int i = 1; i < 20; i++) 玩家状态.城市威胁度变化(100);
        // 无尽梦魇, and the picker opens on vehicle 1.
        MainMenuScene.模式按钮[5].onClick.Invoke();
        玩家状态.城市威胁度变化(-100);
        玩家状态.城市威胁度变化(100);
        Assert.False(字典.机型[102].解锁);
        Assert.False(File.Exists(Path.Combine(DataDir, "Save", "成就")));
    }
}
