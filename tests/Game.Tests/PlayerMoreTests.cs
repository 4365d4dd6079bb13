// Jobs P1-P8, parts PlayerTests / PlayerSkillsTests leave, run from the main menu's start of a run (PlayerScenes).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerMoreTests : EngineTest
{
    static void Key(KeyCode key, int frames = 1) { EngineHost.PressKey(key); Frames(frames); EngineHost.ReleaseKey(key); }

    static Transform Player { get { return 玩家状态.Player; } }

    static void Die() { 玩家状态.生命变化_最终(new 伤害参数类(99999, 伤害参数类型.物理伤害, null, null, Player, 阵营.敌人)); }

    static bool Shown(string path) { return Player.Find(path).gameObject.activeSelf; }

    // A run of `mode` with vehicle `id` (prefab `name`, skill T; unlocked as by its achievement) picked in the menu.
    static void Start<T>(string name, int mode, int id, System.Action<T> setup = null, bool 安卓 = false) where T : 技能基础
    {
        PlayerScenes.Vehicle(name, setup);
        PlayerScenes.MainMenu(安卓);
        机型参数类.解锁机型(id);
        MainMenuScene.模式按钮[mode].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组" + (id / 100 * 100 + 1)).GetComponent<Button>().onClick.Invoke();
        MainMenuScene.机型菜单.选择机型(MainMenuScene.机型菜单.transform.Find("列表/" + id));
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(62);
    }

    // 1 冒险: nothing happens; 4 自定义: the death menu, no record kept; 6 多人模式_无尽: the death menu, the player root goes.
    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(6)]
    public void P3_DeathByMode(int mode)
    {
        Start<机型_战车>("战车", mode, 1);
        Die();
        Frames(1);
        Assert.Equal(mode != 1, MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(mode == 6, Player == null);
        if (mode != 6) Assert.Equal(mode == 1, Player.GetComponent<Collider>().enabled);
        Assert.False(System.IO.File.Exists(System.IO.Path.Combine(DataDir, "Save", "个人战绩")));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_TheTankTakesItsCapsuleAndDragEasesUpWithWAndBacksUpWithS()
    {
        Start<机型_坦克>("坦克", 2, 401, s =>
        {
            var c = s.transform.parent.gameObject.AddComponent<CapsuleCollider>();
            c.height = 4;
            c.radius = 1.5f;
            s.transform.parent.GetComponent<Rigidbody>().drag = 3;
        });
        var 胶囊 = Player.GetComponent<CapsuleCollider>();
        Assert.Equal(new[] { 4f, 1.5f, 3f }, new[] { 胶囊.height, 胶囊.radius, Player.GetComponent<Rigidbody>().drag });
        Key(KeyCode.W, 60 * 5);
        // Toward speed 7, then past 0 in reverse.
        Assert.InRange(Player.position.y, 17f, 18f);
        Assert.InRange(操作.当前速度, 6.9f, 7f);
        Key(KeyCode.S, 60 * 5);
        Assert.InRange(操作.当前速度, -5.1f, -4.9f);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_TheA1SpinsWithADThrustsWithWAndDriftsToAStop()
    {
        Start<机型_战机1>("A1", 2, 201);
        Key(KeyCode.A, 61);
        Assert.Equal(180f, Player.eulerAngles.z, 0);
        EngineHost.PressKey(KeyCode.W);
        Frames(120);
        Vector3 a = Player.position;
        Frames(60);
        // Speed 9.5 * 0.6 along its facing (now down).
        Assert.Equal(-5.7f, Player.position.y - a.y, 1);
        EngineHost.ReleaseKey(KeyCode.W);
        Frames(120);
        a = Player.position;
        Frames(60);
        Assert.Equal(a, Player.position);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_OnAndroidTheSaucerHasOneStickAndFacesWhereItGoes()
    {
        try
        {
            Start<机型_飞碟>("飞碟", 2, 601, null, true);
            Assert.False(PlayerScenes.虚拟摇杆.Find("右摇杆").gameObject.activeSelf);
            Assert.True(PlayerScenes.摇杆背景[(int)操作模式.飞碟].activeSelf);
            EngineHost.BeginTouch(0, new Vector2(300, 200));
            Frames(60);
            Assert.Equal(4.8f, Player.position.x, 1);
            Assert.True(Player.up.x > 0.9f);
        }
        finally
        {
            游戏设置.平台 = 发布平台.PC;
        }
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P5_WithAPanelOpenTheCameraZoomsInOnThePlayer()
    {
        Start<机型_战车>("战车", 2, 1);
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(Vector3.zero) + new Vector3(300, 0, 0));
        Frames(120);
        var cam = Camera.main.transform;
        Assert.True(cam.position.x > 2);
        Key(KeyCode.Tab, 60);
        Assert.Equal(2.5f, Camera.main.orthographicSize, 1);
        Assert.Equal(0f, cam.position.x, 1);
        Key(KeyCode.Tab, 120);
        Assert.Equal(12f, Camera.main.orthographicSize, 0);
        Assert.True(cam.position.x > 2);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P6_ASustainedSkillGoesOffWithItsCooldownWhenTheEnergyRunsOut()
    {
        Start<机型_战机>("战机", 2, 101, s => EngineHost.SetField(s, "持续消耗", 100));
        玩家状态.能量 = 150;
        Key(KeyCode.Space);
        Assert.Equal(1, 操作.是否旋转);
        // 130 - 100 + 20 a second later; the next 100 can't be paid.
        Frames(125);
        Assert.Equal(0, 操作.是否旋转);
        Assert.False(Shown("模型/技能特效"));
        Assert.Equal("19", PlayerScenes.Button(0).transform.Find("text冷却时间显示").GetComponent<Text>().text);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // Off and on again within a second (cooldown 0.2 s): the tick the off press left pending must not start a
    // second drain beside the new one.
    [Fact]
    public void P6_ASustainedSkillTurnedOffAndOnAgainDrainsOnceASecond()
    {
        Start<机型_战机>("战机", 2, 101, s => { EngineHost.SetField(s, "持续消耗", 100); EngineHost.SetField(s, "冷却时间", 0.2f); });
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Frames(10);
        Key(KeyCode.Space);
        Frames(20);
        Key(KeyCode.Space);
        Assert.Equal(1, 操作.是否旋转);
        Assert.Equal(940, (int)玩家状态.能量);
        // Two ticks of 100 and three refills of 20 later (three drains would leave 300).
        Frames(150);
        Assert.Equal(800, (int)玩家状态.能量);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P3_P7_TheSwiftsDashLeftOnAtADefenceDeathIsOffAfterTheRespawn()
    {
        Start<机型_战机_穿梭者>("战机_风暴雨燕", 3, 102, s =>
        {
            var 撞击 = MainMenuScene.Row(s.transform, "撞击", true);
            撞击.AddComponent<BoxCollider>().isTrigger = true;
            EngineHost.SetField(s, "碰撞伤害", 撞击.AddComponent<近战伤害>());
        });
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.True(Shown("模型/技能特效"));
        Die();
        Frames(60 * 12);
        Assert.True(Shown("模型"));
        Assert.False(Shown("模型/技能特效"));
        // No drain; once the cooldown is over a press turns it on again.
        玩家状态.能量 = 500;
        Frames(60 * 20);
        Assert.True(玩家状态.能量 > 800);
        Key(KeyCode.Space);
        Assert.True(Shown("模型/技能特效"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P8_ALayeredBuffLosesALayerPerMaximumTimeAndKeepsToItsCaps()
    {
        Start<机型_战车>("战车", 2, 1);
        Transform buff = EngineHost.RegisterPrefab(null, () =>
        {
            var b = new GameObject("层").AddComponent<Buff基础>();
            EngineHost.SetField(b, "消退类型", Buff基础.buff消退类型.持续时间减少层);
            EngineHost.SetField(b, "持续时间", 1f);
            EngineHost.SetField(b, "最大持续时间", 2f);
            EngineHost.SetField(b, "最大层数", 2);
            return b.gameObject;
        }).transform;
        // Three stacks: 2 s (not 3) and 2 layers (not 3) of up to 2 s each.
        for (int i = 0; i < 3; i++) Buff基础.生成Buff(玩家状态.Player, buff);
        Frames(60 * 3 + 30);
        Assert.NotNull(Player.Find("层"));
        Frames(60);
        Assert.Null(Player.Find("层"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }
}

// P1: a heal in a multiplayer game goes to the other players as a negative damage number (109).
public class PlayerNetTests : NetTest
{
    [Fact]
    public void P1_AHealIsSentToTheOthers()
    {
        主机进入游戏();
        var 远程 = 远程玩家();
        远程加入(远程);
        玩家状态.最大生命 = 200;
        玩家状态.生命 = 100;
        玩家状态.生命回复率 = 1f;
        玩家状态.回复_生命(30);
        var 显示 = (Protocol.Dto.伤害显示数据)收到(远程, 109).Value;
        Assert.Equal(new[] { 1, 1, -30, 130, 200 }, new[] { 显示.玩家ID, (int)显示.物体类型, 显示.伤害, 显示.当前生命值, 显示.最大生命值 });
    }
}
