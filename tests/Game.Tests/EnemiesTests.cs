using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemiesTests : EngineTest
{
    // E1: two 10-damage bullets kill a 20-health enemy; its receivers (icon, registry, drop in the 怪物死亡 mode,
    // 敌人死亡后) answer, and it leaves 生物列表. (The kill event's item listeners: ItemsOrbsTests, whose items the
    // player picks up.)
    [Fact]
    public void E1_AnEnemyHitUntilDeadTellsItsReceiversAndLeaves()
    {
        EnemiesScenes.Level();
        EnemiesScenes.ItemBox();
        GameObject 奖励 = null;
        EngineHost.Build(() =>
        {
            奖励 = new GameObject("奖励");
            奖励.SetActive(false);
        });
        var 模型 = new GameObject("模型").transform;
        var enemy = EnemiesScenes.Enemy("敌人", new Vector3(5, 0, 0), 20, e =>
        {
            模型.SetParent(e.transform);
            e.AddComponent<生物图标显示>();
            var reg = e.AddComponent<生物登记>();
            EngineHost.SetField(reg, "物体", 模型);
            var drop = e.AddComponent<物品掉落>();
            EngineHost.SetField(drop, "掉落内容", new[] { new 掉落物品参数 { 物品池 = 物品池类型.最低级, 掉落概率 = 1 } });
            EngineHost.SetField(drop, "额外掉落", new 额外掉落参数[0]);
            EngineHost.SetField(e.AddComponent<敌人死亡后>(), "激活物体", new 激活物体方式 { 物体 = new[] { 奖励.transform } });
        });
        Frames(2);
        Assert.Contains(enemy.transform, 生物列表.脚本.敌人列表);
        Assert.Contains(模型, 生物登记表.生物表[生物类型.召唤物]);
        var icon = GameObject.Find("Canvas").transform.Find("UI/状态显示/生物图标显示");
        Assert.Equal(1, icon.childCount);

        EnemiesScenes.Bullet(new Vector3(4, 0, 0), Vector3.right, 10);
        Frames(10);
        Assert.Equal(10, enemy.GetComponent<敌人属性>().生命);
        Assert.True(enemy.activeSelf);
        EnemiesScenes.Bullet(new Vector3(4, 0, 0), Vector3.right, 10);
        Frames(10);

        Assert.True(enemy == null);
        Assert.Equal(0, icon.childCount);
        Assert.DoesNotContain(模型, 生物登记表.生物表[生物类型.召唤物]);
        Assert.Equal(1, EnemiesScenes.掉落物.childCount);
        Assert.True(奖励.activeSelf);
        Assert.All(生物列表.脚本.敌人列表, t => Assert.True(t == null));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // E1: a hit on a part with 敌人_伤害转移 lands on the body it names; an ally (友方属性) shot dead by the enemy side
    // tells 生物登记 (友方死亡) and goes, without the enemies' 敌人死亡.
    [Fact]
    public void E1_APartPassesItsHitsOnAndAnAllyDiesAsAnAlly()
    {
        EnemiesScenes.Level();
        var body = EnemiesScenes.Enemy("本体", new Vector3(5, 5, 0), 40).GetComponent<敌人属性>();
        GameObject part = null, ally = null, 奖励 = null;
        EngineHost.Build(() =>
        {
            part = new GameObject("护盾") { tag = "敌人护盾" };
            part.transform.position = new Vector3(5, 0, 0);
            part.AddComponent<SphereCollider>().isTrigger = true;
            part.AddComponent<Rigidbody>();
            EngineHost.SetField(part.AddComponent<敌人_伤害转移>(), "转移目标", body);
            奖励 = new GameObject("奖励");
            奖励.SetActive(false);
            ally = new GameObject("僚机") { tag = "友方" };
            ally.transform.position = new Vector3(-5, 0, 0);
            ally.AddComponent<SphereCollider>().isTrigger = true;
            ally.AddComponent<Rigidbody>();
            ally.AddComponent<友方属性>().最大生命 = 10;
            ally.AddComponent<生物登记>();
            EngineHost.SetField(ally.AddComponent<敌人死亡后>(), "激活物体", new 激活物体方式 { 物体 = new[] { 奖励.transform } });
        });
        Frames(2);
        var 僚机 = ally.transform;
        Assert.Contains(僚机, 生物列表.脚本.友方列表);
        Assert.Contains(僚机, 生物登记表.生物表[生物类型.召唤物]);

        EnemiesScenes.Bullet(new Vector3(4, 0, 0), Vector3.right, 10);
        EnemiesScenes.Bullet(new Vector3(-4, 0, 0), -Vector3.right, 10, 阵营.敌人);
        Frames(10);
        Assert.Equal(30, body.生命);
        Assert.Equal(100, part.GetComponent<敌人属性>().生命);
        Assert.True(ally == null);
        Assert.DoesNotContain(僚机, 生物登记表.生物表[生物类型.召唤物]);
        Assert.False(奖励.activeSelf);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E2: an enemy takes an ally within 寻敌半径 over the player (the suicide bug blows up at the ally); one left over
    // 50 from the player goes at its next check after 5 s, but not in 防御模式.
    [Fact]
    public void E2_EnemiesTakeANearAllyAndGoWhenFarFromThePlayer()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        EngineHost.Build(() =>
        {
            var ally = new GameObject("僚机") { tag = "友方" };
            ally.transform.position = new Vector3(-3, -10, 0);
            ally.AddComponent<友方属性>();
        });
        var near = Bug(new Vector3(3, -10, 0), 5f);
        var far = Bug(new Vector3(3, 70, 0), 0f);
        游戏设置.游戏模式 = 游戏模式.防御模式;
        Frames(60 * 6);
        Assert.True(near == null);
        Assert.InRange(Vector3.Distance(GameObject.Find("爆炸(Clone)").transform.position, new Vector3(-3, -10, 0)), 0f, 2f);
        Assert.True(far != null);
        游戏设置.游戏模式 = 游戏模式.冒险模式;
        Frames(60 * 3);
        Assert.True(far == null);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E2: a tank closes in on the player and, once in range, fires enemy-side bursts at it.
    [Fact]
    public void E2_TheTankClosesInAndFires()
    {
        // Off the origin: the tank reads a zero point as no point to go to.
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 弹 = EnemiesScenes.Shot("敌弹");
        var 色 = 弹.gameObject.AddComponent<子弹阵营颜色修正>();
        EngineHost.SetField(色, "材质组", new Material[0]);
        EngineHost.SetField(色, "图片组", new[] { 弹.gameObject.AddComponent<SpriteRenderer>() });
        EngineHost.SetField(色, "敌人颜色", new Color32(255, 0, 0, 255));
        EngineHost.SetField(色, "玩家颜色", new Color32(0, 0, 255, 255));
        var tank = EnemiesScenes.Enemy("坦克", new Vector3(0, -10, 0), 50, e =>
        {
            var ai = e.AddComponent<敌人AI_坦克>();
            EngineHost.SetField(ai, "子弹", 弹);
            EngineHost.SetField(ai, "攻击距离", 6f);
            EngineHost.SetField(ai, "攻击间隔", 1f);
            EngineHost.SetField(ai, "移动速度", 10f);
        });
        Frames(60);
        Assert.Null(GameObject.Find("敌弹(Clone)"));
        float d = 99;
        for (int i = 0; i < 600; i++)
        {
            Frames(1);
            d = Mathf.Min(d, Vector3.Distance(tank.transform.position, EnemiesScenes.Player.position));
        }
        Assert.True(d < 6, "distance " + d);
        var shot = GameObject.Find("敌弹(Clone)");
        Assert.NotNull(shot);
        Assert.Equal("敌人子弹", shot.tag);
        Frames(12);
        Color c = shot.GetComponent<SpriteRenderer>().color;
        Assert.True(c.r == 1 && c.b == 0, "colour " + c);
        Assert.Equal(阵营.敌人, shot.GetComponent<子弹飞行>().伤害参数.阵营);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E2: aircraft 02 chases the player's point and, in range, fires all its emitters every 攻击频率; an emitter shot
    // away leaves the others firing on the next volley.
    [Fact]
    public void E2_Aircraft02ClosesInAndFiresEachEmitter()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 弹甲 = EnemiesScenes.Shot("弹甲");
        var 弹乙 = EnemiesScenes.Shot("弹乙");
        Transform 甲 = null;
        EnemiesScenes.Enemy("飞机02", new Vector3(3, -10, 0), 100, e =>
        {
            var 组 = new GameObject("发射器").transform;
            组.SetParent(e.transform, false);
            甲 = Launcher(组, "甲", 弹甲);
            Launcher(组, "乙", 弹乙);
            EngineHost.SetField(e.AddComponent<敌人AI_飞机_02>(), "发射器组_父物体", 组);
        });
        int 乙 = 0;
        System.Action frame = () =>
        {
            Frames(1);
            var b = GameObject.Find("弹乙(Clone)");
            if (b != null) { b.name = "已发"; 乙++; }
        };
        for (int i = 0; i < 60 * 20 && 乙 == 0; i++) frame();
        Assert.Equal(1, 乙);
        Assert.NotNull(GameObject.Find("弹甲(Clone)"));
        Object.Destroy(甲.gameObject);
        for (int i = 0; i < 60 * 3; i++) frame();
        Assert.Equal(2, 乙);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E2: the suicide bug rushes the player, swells within 攻击距离, sets off its blast and dies.
    [Fact]
    public void E2_TheSuicideBugRushesInAndBlowsUp()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var bug = Bug(new Vector3(3, -10, 0), 5f);
        for (int i = 0; i < 60 * 20 && bug != null; i++) Frames(1);
        Assert.True(bug == null);
        var blast = GameObject.Find("爆炸(Clone)");
        Assert.True(blast.activeSelf);
        Assert.InRange(Vector3.Distance(blast.transform.position, EnemiesScenes.Player.position), 0f, 2f);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // A suicide bug at `at` running at `speed`, with its blast.
    static GameObject Bug(Vector3 at, float speed)
    {
        return EnemiesScenes.Enemy("自爆虫", at, 10, e =>
        {
            var ai = e.AddComponent<敌人AI_自爆虫>();
            EngineHost.SetField(ai, "移动速度", speed);
            EngineHost.SetField(ai, "自爆物体", MainMenuScene.Row(e.transform, "爆炸", false).transform);
        });
    }

    // E2: the summoner settles 8 from the player and calls one of its summons under 敌人组 every 冷却时间.
    [Fact]
    public void E2_TheSummonerKeepsItsDistanceAndSummons()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 小怪 = EnemiesScenes.Prefab("小怪");
        var s = EnemiesScenes.Enemy("投射手", new Vector3(3, -20, 0), 10, e =>
            EngineHost.SetField(e.AddComponent<敌人AI_投射手>(), "召唤", 小怪));
        Frames(60 * 9);
        Assert.InRange(Vector3.Distance(s.transform.position, EnemiesScenes.Player.position), 7.9f, 8.1f);
        var 组 = GameObject.Find("敌人组").transform;
        Assert.Equal(1, 组.childCount);
        Frames(60 * 2);
        Assert.Equal(2, 组.childCount);
        Assert.Equal("小怪(Clone)", 组.GetChild(1).name);
    }

    // E2: the homing ball turns after the player, and on touching it leaves its death effect behind and dies.
    [Fact]
    public void E2_TheHomingBallSeeksAndDiesOnTouch()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var ball = EnemiesScenes.Enemy("跟踪球", new Vector3(-3, -4, 0), 10, e =>
        {
            MainMenuScene.Row(e.transform, "死亡特效", false).transform.localPosition = Vector3.zero;
            e.AddComponent<敌人AI_跟踪球>();
            e.GetComponent<敌人属性>().移速 = 4;
        });
        for (int i = 0; i < 60 * 10 && ball != null; i++) Frames(1);
        Assert.True(ball == null);
        var 特效 = GameObject.Find("死亡特效");
        Assert.True(特效.activeSelf && 特效.transform.parent == null);
        Assert.InRange(Vector3.Distance(特效.transform.position, EnemiesScenes.Player.position), 0f, 2f);
    }

    // E2: the aircraft flies at the player on its 生物移动 and fires its volley only in range.
    [Fact]
    public void E2_TheAircraftFliesInAndFiresInRange()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 弹 = EnemiesScenes.Shot("机弹");
        var plane = EnemiesScenes.Enemy("飞机", new Vector3(3, -18, 0), 10, e =>
        {
            var ai = e.AddComponent<敌人AI_飞机>();
            EngineHost.SetField(ai, "子弹", 弹);
            EngineHost.SetField(ai, "攻击距离", 6f);
            EngineHost.SetField(ai, "攻击间隔", 0.5f);
            EngineHost.SetField(ai, "移动速度", 3f);
            EngineHost.SetField(ai, "最大速度", 5f);
        });
        // The volley is on at Start: its first burst leaves at once.
        Frames(60);
        Assert.True(plane.transform.position.y > -18);
        Object.Destroy(GameObject.Find("机弹(Clone)"));
        Frames(1);
        Assert.Null(GameObject.Find("机弹(Clone)"));
        for (int i = 0; i < 60 * 15 && GameObject.Find("机弹(Clone)") == null; i++) Frames(1);
        Assert.InRange(Vector3.Distance(plane.transform.position, EnemiesScenes.Player.position), 0f, 6.5f);
        Assert.Equal("敌人子弹", GameObject.Find("机弹(Clone)").tag);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E2: an ice ball charges about the player, grows, and at last swells and bursts into balls of its own name under
    // 敌人组.
    [Fact]
    public void E2_TheIceBallGrowsAndBursts()
    {
        EnemiesScenes.Level();
        var 小球 = EnemiesScenes.Prefab("小冰球", b => { b.tag = "敌人"; b.AddComponent<敌人属性>(); });
        var ball = EnemiesScenes.Enemy("冰球", new Vector3(0, 8, 0), 100000, e =>
            EngineHost.SetField(e.AddComponent<敌人AI_冰球>(), "召唤物", 小球));
        var start = ball.transform.position;
        Frames(60 * 4);
        Assert.NotEqual(start, ball.transform.position);
        for (int i = 0; i < 60 * 120 && ball != null; i++) Frames(1);
        Assert.True(ball == null);
        var 组 = GameObject.Find("敌人组").transform;
        Assert.True(组.childCount >= 2);
        Assert.Equal("冰球", 组.GetChild(0).name);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // E3: the boss tank drives up to its range, then turns to fire its cannon (攻击_火炮) and its missiles (攻击_导弹)
    // through its launchers, in turn.
    [Fact]
    public void E3_TheBossTankClosesInAndAlternatesCannonAndMissiles()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 炮弹 = EnemiesScenes.Shot("炮弹");
        var 导弹 = EnemiesScenes.Shot("导弹");
        var boss = EnemiesScenes.Enemy("Boss坦克", new Vector3(3, -12, 0), 1000, e =>
        {
            e.AddComponent<Animator>();
            var ai = e.AddComponent<敌人AI_Boss_坦克>();
            EngineHost.SetField(ai, "火炮发射器", Launcher(e.transform, "火炮", 炮弹));
            EngineHost.SetField(ai, "导弹发射器", Launcher(e.transform, "导弹", 导弹));
        });
        var anim = boss.GetComponent<Animator>();
        bool 火炮 = false, 导弹动画 = false, 炮弹出 = false, 导弹出 = false;
        float d = 99;
        for (int i = 0; i < 60 * 20; i++)
        {
            Frames(1);
            火炮 |= anim.GetBool("攻击_火炮");
            导弹动画 |= anim.GetBool("攻击_导弹");
            炮弹出 |= GameObject.Find("炮弹(Clone)") != null && GameObject.Find("炮弹(Clone)").tag == "敌人子弹";
            导弹出 |= GameObject.Find("导弹(Clone)") != null && GameObject.Find("导弹(Clone)").tag == "敌人子弹";
            d = Mathf.Min(d, Vector3.Distance(boss.transform.position, EnemiesScenes.Player.position));
        }
        Assert.True(d < 5, "distance " + d);
        Assert.True(火炮 && 导弹动画);
        Assert.True(炮弹出 && 导弹出);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E3: the player gone while the boss tank turns to fire its cannon: the turn ends there; an ally that comes near
    // later is turned to and fired at with one shell.
    [Fact]
    public void E3_TheBossTankDropsItsCannonTurnWhenThePlayerGoes()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 炮弹 = EnemiesScenes.Shot("炮弹");
        // Facing up, away from the player 4 below it.
        EnemiesScenes.Enemy("Boss坦克", new Vector3(3, 6, 0), 1000, e =>
        {
            e.AddComponent<Animator>();
            var ai = e.AddComponent<敌人AI_Boss_坦克>();
            EngineHost.SetField(ai, "火炮发射器", Launcher(e.transform, "火炮", 炮弹));
            EngineHost.SetField(ai, "导弹发射器", Launcher(e.transform, "导弹", EnemiesScenes.Shot("导弹")));
        });
        Frames(10);
        Object.Destroy(EnemiesScenes.Player.gameObject);
        Frames(60);
        EngineHost.Build(() =>
        {
            var ally = new GameObject("僚机") { tag = "友方" };
            ally.transform.position = new Vector3(3, 2, 0);
            ally.AddComponent<友方属性>();
        });
        int 炮弹数 = 0;
        for (int i = 0; i < 60 * 2; i++)
        {
            Frames(1);
            for (var 弹 = GameObject.Find("炮弹(Clone)"); 弹 != null; 弹 = GameObject.Find("炮弹(Clone)")) { 弹.name = "已发"; 炮弹数++; }
        }
        Assert.Equal(1, 炮弹数);
    }

    // A launcher child: one enemy-side shot of `弹` on "攻击".
    internal static Transform Launcher(Transform boss, string name, Transform 弹)
    {
        var l = new GameObject(name).AddComponent<攻击方式_连射>();
        l.transform.SetParent(boss, false);
        l.子弹 = 弹;
        l.弹幕数 = 1;
        l.射击间隔 = 0.1f;
        l.阵营 = 阵营.敌人;
        return l.transform;
    }

    // E4: the player walking into a single-mode area spawns its fixed-point wave in a triangle at the point and its
    // random wave off screen, under 敌人组; leaving removes the area.
    [Fact]
    public void E4_EnteringAnAreaSpawnsItsWavesOnce()
    {
        EngineHost.SeedRandom(1);
        EnemiesScenes.Level(new Vector3(0, 0, 0));
        var 兵 = EnemiesScenes.Prefab("兵");
        var 点 = new GameObject("点").transform;
        点.position = new Vector3(20, 0, 0);
        GameObject 区域 = null;
        EngineHost.Build(() =>
        {
            区域 = new GameObject("区域");
            区域.transform.position = new Vector3(10, 0, 0);
            区域.AddComponent<BoxCollider>().isTrigger = true;
            var 条件 = 区域.AddComponent<敌人刷新_条件>();
            EngineHost.SetField(条件, "固定", new[] { new 固定点刷新参数 { 敌人 = 兵, 参考坐标 = 点, 每波数量 = 3 } });
            EngineHost.SetField(条件, "随机", new[] { new 随机刷新参数 { 敌人 = 兵, 每波数量 = 1 } });
        });
        Frames(30);
        var 组 = GameObject.Find("敌人组").transform;
        Assert.Equal(0, 组.childCount);

        EnemiesScenes.Player.position = new Vector3(10, 0, 0);
        Frames(60);
        // The random generator repeats its wave until the area goes.
        Assert.True(组.childCount >= 4);
        var at = new List<Vector3>();
        foreach (Transform t in 组) at.Add(t.position);
        foreach (var p in new[] { new Vector3(19, 0, 0), new Vector3(18, 1, 0), new Vector3(18.5f, 1, 0) })
            Assert.Contains(p, at);
        foreach (var off in at.FindAll(p => p.x < 17))
        {
            var s = Camera.main.WorldToScreenPoint(off);
            Assert.True(s.x > Screen.width || s.y > Screen.height, "in view: " + off);
        }
        // Its next wave comes 8 to 14 s after the first (刷新频率 10).
        Frames(60 * 6);
        Assert.Equal(4, 组.childCount);

        EnemiesScenes.Player.position = new Vector3(-10, 0, 0);
        Frames(30);
        Assert.True(区域 == null);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E5: two generators make blocks named by their block coordinate; the map edge takes them in, and off the map it
    // slows the player 50% and hurts it more each second; a 交互 press without the price takes nothing, with it a block
    // that came up under the player is taken in; a restart lists none of the last run's blocks.
    [Fact]
    public void E5_BlocksAreMadeAndLeavingTheMapSlowsAndHurts()
    {
        EnemiesScenes.Level(new Vector3(1, 1, 0));
        Map(EnemiesScenes.Prefab("地块"));
        Frames(120);
        Assert.Equal("(16, 0)", 区块.已解锁区块[new Vector2Int(16, 0)].name);
        Assert.Equal(2, 区块.已解锁区块.Count);
        float 全速 = 玩家状态.移动速度;
        int 满 = 玩家状态.生命;

        EnemiesScenes.Player.position = new Vector3(40, 0, 0);
        Frames(60 * 4 + 30);
        // Five ticks, each one more whole second out: 0 + 1 + 2 + 3 + 4; each tick's slow holds until the next.
        Assert.Equal(全速 / 2, (float)玩家状态.移动速度);
        Assert.Equal(满 - 10, (int)玩家状态.生命);
        EngineHost.PressKey(KeyCode.F);
        Frames(1);
        EngineHost.ReleaseKey(KeyCode.F);
        Assert.Equal(100, (int)玩家状态.材料);

        // A block that comes up where the player stands is taken in when 交互 pays 已解锁数 × 300, told to 验证系统.
        玩家状态.材料变化(600);
        Object.Instantiate(EnemiesScenes.Prefab("生成", g => EngineHost.SetField(g.AddComponent<随机生成区块>(), "区块划分",
            new[] { new 生成区块方式 { 波峰高度取值 = -1, 生成区块 = EnemiesScenes.Prefab("地块") } })), EnemiesScenes.Player.position, Quaternion.identity);
        Frames(2);
        Assert.False(区块.已解锁区块.ContainsKey(new Vector2Int(48, 0)));
        EngineHost.PressKey(KeyCode.F);
        Frames(1);
        EngineHost.ReleaseKey(KeyCode.F);
        Assert.True(玩家状态.材料变化(-100));
        Assert.Equal(0, (int)玩家状态.材料);
        Assert.Equal("(48, 0)", 区块.已解锁区块[new Vector2Int(48, 0)].name);
        Assert.True(ItemsTests.验证通过());

        EnemiesScenes.Player.position = new Vector3(17, 0, 0);
        int 生命 = 玩家状态.生命;
        Frames(120);
        Assert.Equal(生命, (int)玩家状态.生命);

        // 重新开始 from the settings menu: the new run lists no block of the last, so (48, 0) is off its map again.
        MenusScenes.Click("设置_重新开始");
        Frames(2);
        Assert.Empty(区块.已解锁区块);
        Map(EnemiesScenes.Prefab("地块"));
        EnemiesScenes.Player.position = new Vector3(48, 0, 0);
        生命 = 玩家状态.生命;
        Frames(120);
        Assert.True(玩家状态.生命 < 生命);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E6: the player passing through a touch zone (玩家触发事件) runs the zone's 敌人死亡后 work once: one object made;
    // with 积分名 set, only every second pass does it.
    [Fact]
    public void E6_ATouchZoneRunsItsWorkOncePerPass()
    {
        EnemiesScenes.Level(new Vector3(-20, 0, 0));
        EnemiesScenes.Player.gameObject.AddComponent<进出区块判定>();
        var 奖励 = EnemiesScenes.Prefab("奖励");
        玩家触发事件 zone = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("触发");
            go.AddComponent<SphereCollider>().isTrigger = true;
            zone = go.AddComponent<玩家触发事件>();
            EngineHost.SetField(zone, "半径", 8f);
            EngineHost.SetField(zone, "积分名", "宝藏");
            EngineHost.SetField(zone, "所需积分", 2);
            EngineHost.SetField(zone, "实例化物体", new[] { new 实例化物体方式 { 物体 = 奖励 } });
        });
        Frames(5);
        Assert.Equal("触发区", zone.tag);
        int made = 0;
        foreach (var x in new[] { 0, -20, 0, -20 })
        {
            EnemiesScenes.Player.position = new Vector3(x, 0, 0);
            Frames(5);
            if (GameObject.Find("奖励(Clone)") != null) { made++; Object.Destroy(GameObject.Find("奖励(Clone)")); Frames(1); }
        }
        Assert.Equal(1, made);
        Assert.Equal(0, 敌人死亡后.积分池["宝藏"]);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E3: each hit on the ice egg spits an ice ball away from it at speed 5, to every side.
    [Fact]
    public void E3_TheIceEggSpitsAnIceBallAtEachHit()
    {
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 冰球 = EnemiesScenes.Prefab("小冰球");
        var egg = EnemiesScenes.Enemy("冰蛋", new Vector3(3, -10, 0), 100000, e =>
            EngineHost.SetField(e.AddComponent<敌人AI_Boss_冰蛋>(), "冰球", 冰球));
        Frames(2);
        bool right = false, left = false, up = false, down = false;
        for (int i = 0; i < 24; i++)
        {
            EnemiesScenes.Bullet(egg.transform.position, Vector3.up, 1, on: egg.transform);
            Frames(3);
            var ball = GameObject.Find("小冰球(Clone)");
            Assert.NotNull(ball);
            ball.name = "已发射";
            Vector3 v = ball.GetComponent<Rigidbody>().velocity;
            Assert.InRange(v.magnitude, 4.99f, 5.01f);
            right |= v.x > 0; left |= v.x < 0; up |= v.y > 0; down |= v.y < 0;
        }
        Assert.True(right && left && up && down);
    }

    // E3: the carrier turns toward the player and advances, and picks its attacks in turn: big planes at its fixed
    // point, enemy-side missiles aimed at the player from each launcher, and drones.
    [Fact]
    public void E3_TheCarrierAdvancesAndCyclesItsAttacks()
    {
        EngineHost.SeedRandom(3);
        EnemiesScenes.Level(new Vector3(3, 2, 0));
        var 大飞机 = EnemiesScenes.Prefab("大飞机");
        var 导弹 = EnemiesScenes.Prefab("空对地导弹", b => { b.GetComponent<Collider>().isTrigger = false; b.AddComponent<子弹_空对地导弹>(); });
        var 无人机 = WeaponsScenes.Drone();
        var 点 = new GameObject("航母点").transform;
        var boss = EnemiesScenes.Enemy("航母", new Vector3(3, -40, 0), 100000, e =>
        {
            e.GetComponent<敌人属性>().移速 = 0.01f;
            var ai = e.AddComponent<敌人AI_Boss_航母>();
            点.SetParent(e.transform, false);
            EngineHost.SetField(ai, "召唤大飞机参数", new 固定点刷新参数 { 敌人 = 大飞机, 参考坐标 = 点, 波次 = 2, 每波数量 = 1 });
            EngineHost.SetField(ai, "导弹", 导弹);
            EngineHost.SetField(ai, "导弹发射器", new[] { Launcher(e.transform, "左", null), Launcher(e.transform, "右", null) });
            var 口 = new GameObject("无人机口").AddComponent<攻击无人机控制器>();
            口.transform.SetParent(e.transform, false);
            EngineHost.SetField(口, "无人机", 无人机);
            EngineHost.SetField(ai, "无人机控制器", 口);
        });
        float y = boss.transform.position.y;
        bool 飞机 = false, 导弹出 = false, 无人机出 = false;
        for (int i = 0; i < 60 * 200 && !(飞机 && 导弹出 && 无人机出); i++)
        {
            Frames(1);
            飞机 |= GameObject.Find("大飞机(Clone)") != null;
            // A drone on the enemy side fires enemy bullets.
            var d = GameObject.Find("子弹(Clone)");
            无人机出 |= GameObject.Find("无人机(Clone)") != null && d != null && d.tag == "敌人子弹";
            var m = GameObject.Find("空对地导弹(Clone)");
            if (m != null && !导弹出)
            {
                导弹出 = true;
                Assert.Equal("敌人子弹", m.tag);
                Assert.Equal(阵营.敌人, m.GetComponent<子弹_空对地导弹>().伤害参数.阵营);
                Assert.Same(EnemiesScenes.Player, m.GetComponent<子弹_空对地导弹>().目标);
            }
        }
        Assert.True(飞机 && 导弹出 && 无人机出, 飞机 + " " + 导弹出 + " " + 无人机出);
        Assert.True(boss.transform.position.y > y);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // E4: a fixed roster waits for its difficulty, then spawns all of it at its fixed points, spread over its time,
    // and goes.
    [Fact]
    public void E4_AFixedRosterComesAtItsDifficulty()
    {
        EnemiesScenes.Level(new Vector3(1, 1, 0));
        玩家状态.困难等级 = 1;
        var 兵 = EnemiesScenes.Prefab("兵");
        var 点 = new[] { new GameObject("甲").transform, new GameObject("乙").transform };
        点[0].position = new Vector3(30, 0, 0);
        点[1].position = new Vector3(-30, 0, 0);
        GameObject 刷新 = null;
        EngineHost.Build(() =>
        {
            刷新 = new GameObject("固定数量刷新");
            var r = 刷新.AddComponent<敌人刷新_固定数量刷新>();
            EngineHost.SetField(r, "内容", new[] { new 敌人刷新内容 { 刷新目标 = 兵, 刷新数量 = 4 } });
            EngineHost.SetField(r, "困难等级", 3);
            EngineHost.SetField(r, "时间内刷完", 2f);
            EngineHost.SetField(r, "方式", 敌人刷新方式.固定位置);
            EngineHost.SetField(r, "固定刷新位置", 点);
        });
        var 组 = GameObject.Find("敌人组").transform;
        Frames(60 * 3);
        Assert.Equal(0, 组.childCount);

        玩家状态.困难等级变化(2);
        Frames(60 + 10);
        Assert.InRange(组.childCount, 1, 3);
        Frames(60 * 2);
        Assert.Equal(4, 组.childCount);
        foreach (Transform t in 组) Assert.Equal(30f, Mathf.Abs(t.position.x));
        Assert.True(刷新 == null);
    }

    // E4: timed waves start 7 s in, wait while the difficulty is outside their range, then come at the spawner's point
    // in a triangle, 刷新次数 times, and the spawner goes.
    [Fact]
    public void E4_TimedWavesComeInTheirDifficultyRange()
    {
        EnemiesScenes.Level(new Vector3(1, 1, 0));
        玩家状态.困难等级 = 1;
        玩家状态.城市威胁度 = 0;
        var 兵 = EnemiesScenes.Prefab("兵");
        GameObject 刷新 = null;
        EngineHost.Build(() =>
        {
            刷新 = new GameObject("敌人刷新");
            刷新.transform.position = new Vector3(20, 0, 0);
            var r = 刷新.AddComponent<敌人刷新>();
            EngineHost.SetField(r, "条件_威胁等级", new Vector2Int(2, 5));
            EngineHost.SetField(r, "敌人", 兵);
            EngineHost.SetField(r, "每波数量", 3f);
            EngineHost.SetField(r, "刷新频率", 2f);
            EngineHost.SetField(r, "刷新次数", 2);
        });
        var 组 = GameObject.Find("敌人组").transform;
        Frames(60 * 9);
        Assert.Equal(0, 组.childCount);
        玩家状态.困难等级变化(1);
        Frames(60 * 2);
        Assert.Equal(3, 组.childCount);
        Assert.Equal(new Vector3(18.5f, 1, 0), 组.GetChild(2).position);
        Frames(60 * 3);
        Assert.Equal(6, 组.childCount);
        Assert.True(刷新 == null);
    }

    // Blocks made at x = 0 and 16 from `地块`, and the map edge; the player has 100 材料 and no energy (a refill above
    // the cap would add 材料).
    static void Map(Transform 地块, params Component[] more)
    {
        玩家状态.材料 = 100;
        玩家状态.能量 = 0;
        EngineHost.Build(() =>
        {
            new GameObject("区块");
            foreach (var x in new[] { 0, 16 })
            {
                var g = new GameObject("生成").AddComponent<随机生成区块>();
                g.transform.position = new Vector3(x, 0, 0);
                EngineHost.SetField(g, "区块划分", new[] { new 生成区块方式 { 波峰高度取值 = -1, 生成区块 = 地块 } });
            }
            new GameObject("地图边界限制").AddComponent<地图边界限制>();
            new GameObject("验证系统").AddComponent<验证系统>();
            new GameObject("区块持续刷新").AddComponent<敌人刷新_区块持续刷新>();
        });
    }

    // E4: a block's monster spawner registers its continuous groups; while the player stands in that block a wave
    // comes every 刷新频率 s, off screen, and a group above the difficulty waits.
    [Fact]
    public void E4_ABlockKeepsSpawningItsGroupsWhileThePlayerIsInIt()
    {
        EnemiesScenes.Level(new Vector3(1, 1, 0));
        玩家状态.困难等级 = 1;
        var 兵 = EnemiesScenes.Prefab("兵");
        var 精英 = EnemiesScenes.Prefab("精英");
        Map(EnemiesScenes.Prefab("地块", b =>
        {
            var m = b.AddComponent<地图区块_怪物刷新>();
            EngineHost.SetField(m, "随机", new 随机刷新参数[0]);
            EngineHost.SetField(m, "固定", new 固定点刷新参数[0]);
            EngineHost.SetField(m, "持续刷新", new[]
            {
                new 区块敌人持续刷新刷新 { 敌人 = 兵, 每波数量 = 2, 刷新频率 = 2 },
                new 区块敌人持续刷新刷新 { 敌人 = 精英, 最低出现难度 = 2 },
            });
        }));
        Frames(60 * 5 + 30);
        var 组 = GameObject.Find("敌人组").transform;
        // Waves at 0, 2 and 4 s.
        Assert.Equal(6, 组.childCount);
        foreach (Transform t in 组)
        {
            Assert.Equal("兵(Clone)", t.name);
            // The wave's corner is 2 beyond the view's edge; its triangle reaches back to the edge.
            var p = Camera.main.WorldToScreenPoint(t.position);
            Assert.True(p.x >= Screen.width - 1 || p.y >= Screen.height - 1, "in view: " + t.position);
        }
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }
}
