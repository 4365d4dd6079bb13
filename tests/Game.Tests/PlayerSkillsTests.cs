// Jobs P4 and P7 continued: the 猎手's salvo, the weapon-mounted skills (a turret in a main slot of 攻击模块) and
// picking up a box by click or tap, each run from the main menu's start of a run (PlayerScenes).
using UnityEngine;
using Xunit;

public class PlayerSkillsTests : EngineTest
{
    static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frames(1);
        EngineHost.ReleaseKey(key);
    }

    // A bullet prefab: 子弹属性 takes the damage the attack hands it.
    static Transform Bullet()
    {
        return EngineHost.RegisterPrefab(null, () => MainMenuScene.Ui<子弹属性>(null, "子弹").gameObject).transform;
    }

    // Runs `frames` frames and counts the objects named `name` that appear (each is renamed once counted).
    static int Appear(string name, int frames)
    {
        int n = 0;
        for (int i = 0; i < frames; i++)
        {
            Frames(1);
            for (GameObject g; (g = GameObject.Find(name)) != null; n++) g.name = "数过";
        }
        return n;
    }

    [Fact]
    public void P7_TheHunterFiresTwoVolleysFromEachLauncherOnACharge()
    {
        Transform 子弹 = Bullet();
        PlayerScenes.Vehicle<机型_猎手>("猎手", s =>
        {
            var 发射器 = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                var 连射 = MainMenuScene.Ui<攻击方式_连射>(s.transform, "发射器" + i);
                连射.子弹 = 子弹;
                连射.弹幕数 = 1;
                连射.射击间隔 = 0.01f;
                连射.阵营 = 阵营.Player;
                发射器[i] = 连射.transform;
            }
            EngineHost.SetField(s, "导弹发射器", 发射器);
        });
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 301);
        Assert.True(玩家状态.Player.GetComponent<Rigidbody>().isKinematic);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.Equal(0, Appear("子弹(Clone)", 60));
        Frames(60 * 3);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.Equal(920, (int)玩家状态.能量);
        Assert.Equal(4, Appear("子弹(Clone)", 60));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // The weapon skill T on the turret `id` (named `name`) of the 战车's main slot, and a run of it.
    static Transform Weapon<T>(int id, string name, System.Action<T> setup) where T : 技能基础
    {
        PlayerScenes.Vehicle<机型_战车>("战车", null, 攻击模块 => PlayerScenes.Slot<T>(攻击模块, id, name, setup));
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 1);
        Frames(60);
        Assert.True(PlayerScenes.Button(1).gameObject.activeSelf);
        return 玩家状态.Player.Find("攻击模块/武器槽/" + id);
    }

    [Fact]
    public void P7_TheLaserTogglesItsBeamAndItsCooldownStartsWhenOff()
    {
        Transform 炮台 = Weapon<技能_激光>(101, "激光Lv1", s => EngineHost.SetField(s, "技能效果_案例", EngineHost.RegisterPrefab(null, () =>
        {
            var e = MainMenuScene.Row(null, "激光", false);
            e.AddComponent<Animator>();
            e.AddComponent<BoxCollider>().enabled = false;
            foreach (string n in new[] { "渲染线", "渲染线2" }) MainMenuScene.Ui<LineRenderer>(e.transform, n);
            return e;
        })));
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Assert.Equal(990, (int)玩家状态.能量);
        Frames(1);
        Transform 激光 = 炮台.Find("激光(Clone)");
        Assert.True(激光.gameObject.activeSelf);
        Assert.True(激光.GetComponent<Animator>().GetBool("激活"));
        Assert.True(激光.GetComponent<Collider>().enabled);
        Assert.Equal(炮台.position + 炮台.up * 14, 激光.Find("渲染线2").GetComponent<LineRenderer>().GetPosition(1));
        Frames(60);
        Key(KeyCode.Alpha1);
        Assert.False(激光.gameObject.activeSelf);
        Assert.False(激光.GetComponent<Animator>().GetBool("激活"));
        Assert.Equal("9", PlayerScenes.Button(1).transform.Find("text冷却时间显示").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P7_TheMissileLauncherPausesItsTurretForABurstUntilItsCooldownEnds()
    {
        Transform 子弹 = Bullet();
        Transform 炮台 = Weapon<技能_导弹发射器>(61, "导弹发射架Lv1", s =>
        {
            EngineHost.SetField(s, "子弹", 子弹);
            EngineHost.SetField(s, "伤害", 50);
        });
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Assert.Equal(900, (int)玩家状态.能量);
        Assert.False(炮台.GetComponent<炮台基础>().启用);
        Frames(50);
        Assert.Null(GameObject.Find("子弹(Clone)"));
        Frames(20);
        var 弹 = GameObject.Find("子弹(Clone)").GetComponent<子弹属性>();
        Assert.Equal(50, 弹.伤害参数.伤害);
        Assert.Equal("友方子弹", 弹.tag);
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Assert.Equal(1000, (int)玩家状态.能量);
        Frames(60 * 8);
        Assert.False(炮台.GetComponent<炮台基础>().启用);
        Frames(60);
        Assert.True(炮台.GetComponent<炮台基础>().启用);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P7_TheDroneSkillSummonsItsDronesOnACharge()
    {
        Transform 无人机 = EngineHost.RegisterPrefab(null, () => MainMenuScene.Ui<炮台基础>(null, "无人机").gameObject).transform;
        Weapon<技能_召唤无人机>(1001, "战斗无人机MK1", s => EngineHost.SetField(s, "召唤目标", new[] { 无人机, 无人机 }));
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Assert.Equal(0, Appear("无人机(Clone)", 60));
        Frames(60 * 29);
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Assert.Equal(0, (int)玩家状态.能量);
        Assert.Equal(2, Appear("无人机(Clone)", 90));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // A run in 防御模式 (boxes stay put until the player comes near) with a box of item 1 on layer 12, 8 units away;
    // `pick` clicks or taps it (given its place) once it can be picked up (1.5 s). It flies to the player and is counted.
    static void PickUp(bool 安卓, System.Action<Vector3> pick)
    {
        PlayerScenes.Vehicle<机型_战车>("战车");
        PlayerScenes.MainMenu(安卓);
        PlayerScenes.Run(3, 1);
        GameObject 箱 = null;
        EngineHost.Build(() =>
        {
            箱 = new GameObject("道具箱");
            箱.tag = "道具箱";
            箱.layer = 12;
            箱.AddComponent<SphereCollider>().isTrigger = true;
            箱.AddComponent<道具箱>();
            箱.transform.position = new Vector3(0, 8, 0);
        });
        Frames(100);
        Assert.Equal(new Vector3(0, 8, 0), 箱.transform.position);
        Assert.False(玩家状态.玩家武器.ContainsKey(1));
        pick(箱.transform.position);
        Frames(60);
        Assert.True(箱 == null);
        Assert.Equal(1, (int)玩家状态.玩家武器[1]);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_ALeftClickOnABoxPicksItUp()
    {
        PickUp(false, at =>
        {
            // The camera leads toward the cursor: the cursor stays on the box while the camera settles.
            for (int i = 0; i < 60; i++)
            {
                EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(at));
                Frames(1);
            }
            EngineHost.PressKey(KeyCode.Mouse0);
            Frames(1);
            EngineHost.ReleaseKey(KeyCode.Mouse0);
        });
    }

    [Fact]
    public void P4_OnAndroidATapOnABoxPicksItUp()
    {
        try
        {
            PickUp(true, at =>
            {
                EngineHost.BeginTouch(0, Camera.main.WorldToScreenPoint(at));
                Frames(1);
                EngineHost.EndTouch(0);
            });
        }
        finally
        {
            游戏设置.平台 = 发布平台.PC;
        }
    }
}
