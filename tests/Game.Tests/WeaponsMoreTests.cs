using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// W2–W4 parts the first tests did not reach.
public class WeaponsMoreTests : EngineTest
{
    public WeaponsMoreTests() { WeaponsScenes.World(); }

    static void NoErrors() { Assert.True(EngineHost.ErrorCount == 0, string.Join("\n", EngineHost.Log.Take(20))); }

    // The player at the origin with a machine gun that shoots `bullet` once (攻击间隔 5 s) for `damage` of `type`.
    static void OneShotGun(Transform bullet, int damage = 10, 伤害参数类型 type = 0)
    {
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = bullet; t.伤害 = damage; t.类型 = type; EngineHost.SetField(t, "攻击间隔", 5f); });
        WeaponsScenes.Player(Vector3.zero, 11);
    }

    // W2 drones on the enemy side: the carrier boss's drone attack (its 攻击无人机控制器) summons drones that go for
    // the player and fire at it.
    [Fact]
    public void EnemySideDroneShootsThePlayer()
    {
        WeaponsScenes.Player(Vector3.zero);
        var drone = WeaponsScenes.Drone();
        Frames(60);
        玩家状态.伤害免疫 = 0f;
        int before = 玩家状态.生命;
        EngineHost.SeedRandom(2); // the carrier's first pick is its drones
        WeaponsScenes.Enemy(new Vector3(6, 0, 0), 1000, "敌人", go =>
        {
            new GameObject("敌人组");
            go.GetComponent<敌人属性>().移速 = 0;
            var boss = go.AddComponent<敌人AI_Boss_航母>();
            var launcher = go.AddComponent<攻击无人机控制器>();
            EngineHost.SetField(launcher, "无人机", drone);
            EngineHost.SetField(boss, "无人机控制器", launcher);
            EngineHost.SetField(boss, "召唤大飞机参数", new 固定点刷新参数());
            EngineHost.SetField(boss, "导弹发射器", new Transform[0]);
        });
        Frames(60 * 3);
        NoErrors();
        Assert.InRange(GameObject.Find("无人机(Clone)").transform.position.x, 2f, 5f);
        Assert.True(玩家状态.生命 < before);
    }

    // W2 aim over several tags ([建筑, 敌人]): the building in range stays the target when the enemy tag finds none.
    [Fact]
    public void ASlotAimingAtBuildingsThenEnemiesShootsTheBuildingInRange()
    {
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = WeaponsScenes.Bullet(); t.伤害 = 30; });
        var player = WeaponsScenes.Player(Vector3.zero, 11);
        player.Find("武器槽组/武器槽").GetComponent<自动寻敌>().寻敌Tag = new[] { 寻敌标签.建筑, 寻敌标签.敌人 };
        var building = WeaponsScenes.Enemy(new Vector3(2.5f, 0, 0), 1000, "建筑");
        Frames(60 * 3);
        NoErrors();
        Assert.InRange(building.生命, 1, 1000 - 30);
    }

    // M9 auto-destroy added by code: the object lives the 3 s it is given, not the field's 1 s.
    [Fact]
    public void AutoDestroyAddedByCodeKeepsTheGivenLifetime()
    {
        GameObject go = null;
        EngineHost.Build(() => go = new GameObject("特效"));
        自动销毁.添加自动销毁脚本(go.transform, 3);
        Frames(60 * 2);
        Assert.True(go);
        Frames(60 + 5);
        Assert.False(go);
    }

    // W4 numbers: a hit brought to 0 reads 抵挡 (普通) or 免疫 (other types) in its type's colour; 脉冲 on 机械
    // takes the plain hit, in 脉冲's colour.
    [Theory]
    [InlineData(伤害参数类型.普通, 0, 500, "抵挡", 255, 255, 0)]
    [InlineData(伤害参数类型.爆炸, 3, 500, "免疫", 234, 92, 0)]
    [InlineData(伤害参数类型.脉冲, 30, 470, "30", 0, 0, 255)]
    public void BlockedImmuneAndPulseHitsShowTheirNumber(伤害参数类型 type, int damage, int hp, string text, byte r, byte g, byte b)
    {
        OneShotGun(WeaponsScenes.Bullet(), damage, type);
        var e = WeaponsScenes.Enemy(new Vector3(4, 0, 0), 1000, "敌人", go => EngineHost.SetField(go.GetComponent<敌人属性>(), "结构", 敌人种类_结构.机械));
        e.设置生命(500, 1000);
        Frames(120);
        NoErrors();
        Assert.Equal(hp, e.生命);
        var number = GameObject.Find("Canvas/UI/状态显示/伤害显示").transform.GetChild(0).GetComponent<Text>();
        Assert.Equal(text, number.text);
        Assert.Equal((Color)new Color32(r, g, b, 255), number.color);
    }

    // W3 side colours: a player bullet and an enemy bullet drawn with one material asset each show their side's
    // colour on their own copy of it; the asset keeps its own.
    [Fact]
    public void BulletsSharingAMaterialEachShowTheirSidesColour()
    {
        var mat = new Material();
        System.Func<string, Transform> bullet = name => WeaponsScenes.Bullet(2, 0, go =>
        {
            go.name = name;
            go.AddComponent<LineRenderer>().sharedMaterial = mat;
            var fix = go.AddComponent<子弹阵营颜色修正>();
            EngineHost.SetField(fix, "材质组", new[] { mat });
            EngineHost.SetField(fix, "图片组", new SpriteRenderer[0]);
            EngineHost.SetField(fix, "敌人颜色", new Color32(255, 0, 0, 255));
            EngineHost.SetField(fix, "友方颜色", new Color32(0, 0, 255, 255));
        });
        OneShotGun(bullet("玩家弹"));
        WeaponsScenes.Tank(new Vector3(8, 0, 0), bullet("敌弹"), 10);
        Frames(90);
        NoErrors();
        Assert.Equal(new Color(0, 0, 1, 1), GameObject.Find("玩家弹(Clone)").GetComponent<LineRenderer>().material.color);
        Assert.Equal(new Color(1, 0, 0, 1), GameObject.Find("敌弹(Clone)").GetComponent<LineRenderer>().material.color);
        Assert.Equal(new Color(1, 1, 1, 1), mat.color);
    }

    // W3 light bullet: from difficulty 10 it flies twice as fast (here 2 → 4 units a second).
    [Fact]
    public void LightBulletDoublesItsSpeedAtDifficultyTen()
    {
        OneShotGun(WeaponsScenes.Bullet<子弹_光弹_等级提升>(b => { EngineHost.SetField(b, "速度", 2f); EngineHost.SetField(b, "最大速度", 2f); }));
        Frames(1);
        玩家状态.困难等级 = 10;
        GameObject shot = null;
        for (int i = 0; i < 120 && !shot; i++) { Frames(1); shot = GameObject.Find("子弹(Clone)"); }
        var from = shot.transform.position;
        Frames(30);
        NoErrors();
        Assert.Equal(2f, Vector3.Distance(from, shot.transform.position), 1);
    }

    // W2 spread, even mode: the fan is centred on the aim, so of three bullets over 45° only the middle one
    // meets an enemy straight ahead.
    [Fact]
    public void EvenSpreadIsCentredOnTheAim()
    {
        var bullet = WeaponsScenes.Bullet();
        WeaponsScenes.Turret<炮台_散射>(21, t =>
        {
            t.子弹 = bullet;
            EngineHost.SetField(t, "散射方式", 散射方式类型.平均);
            EngineHost.SetField(t, "弹幕数", 3);
        });
        WeaponsScenes.Player(Vector3.zero, 21);
        var e = WeaponsScenes.Enemy(new Vector3(8, 0, 0), 1000);
        Frames(60 * 2 + 30);
        NoErrors();
        Assert.Equal(990, e.生命);
    }

    // W3 melee hit-box, always on, with a buff: the enemy inside is hit once and carries the buff.
    [Fact]
    public void AlwaysOnMeleeBoxHitsOnceAndAddsItsBuff()
    {
        WeaponsScenes.Player(new Vector3(0, -20, 0));
        var buff = EngineHost.RegisterPrefab(null, () => { var go = new GameObject("灼烧"); go.AddComponent<Buff基础>(); return go; }).transform;
        var e = WeaponsScenes.Enemy(new Vector3(3, 0, 0));
        EngineHost.Build(() =>
        {
            var box = new GameObject("近战") { transform = { position = new Vector3(3, 0, 0) } };
            box.AddComponent<BoxCollider>().isTrigger = true;
            var m = box.AddComponent<近战伤害>();
            EngineHost.SetField(m, "阵营", 阵营.Player);
            EngineHost.SetField(m, "伤害", 5);
            EngineHost.SetField(m, "方式", 近战伤害.触发方式.一直开);
            EngineHost.SetField(m, "Buff附加", buff);
        });
        Frames(60);
        NoErrors();
        Assert.Equal(95, e.生命);
        Assert.NotNull(e.transform.Find("灼烧"));
    }

    // W4 enemy-side shield: tagged 敌人护盾, it soaks the player's shot, hides at 0 and shows again as it regains.
    [Fact]
    public void EnemyShieldSoaksAShotHidesAndComesBack()
    {
        OneShotGun(WeaponsScenes.Bullet(), 30);
        var e = WeaponsScenes.Enemy(new Vector3(5, 0, 0), 1000);
        Transform ring = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("护盾") { transform = { position = new Vector3(3, 0, 0) } };
            go.AddComponent<SphereCollider>().radius = 1;
            go.AddComponent<Rigidbody>();
            var s = go.AddComponent<护盾基础>();
            ring = WeaponsScenes.Child(go, "护盾").transform;
            EngineHost.SetField(s, "护盾", ring);
            EngineHost.SetField(s, "阵营", 阵营.敌人);
            EngineHost.SetField(s, "最大护盾", 30);
            EngineHost.SetField(s, "护盾回复", 30);
        });
        int hid = -1, back = -1;
        for (int i = 0; i < 60 * 3; i++)
        {
            Frames(1);
            if (hid < 0 && !ring.gameObject.activeSelf) hid = i;
            if (hid >= 0 && back < 0 && ring.gameObject.activeSelf) back = i;
        }
        NoErrors();
        Assert.Equal("敌人护盾", ring.parent.tag);
        Assert.Equal(1000, e.生命);
        Assert.InRange(back - hid, 1, 61);
    }
}
