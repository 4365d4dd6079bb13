/*
 * Exercises the weapon system through whole scenes: the constructor lays down the shared world for
 * each test, then a test registers turret or bullet prefabs, places the player, enemies or allies
 * with WeaponsScenes, advances the engine by frames (60 to a second, as FireAt counts them) and
 * checks health, body velocities, UI text and the static 玩家状态. Player state and the engine log are
 * static, so tests read and set them directly, sometimes between frame runs. NoErrors is called
 * after each run of frames so that a script error fails the test with the first twenty log lines,
 * not only a wrong number.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// W1–W4: weapon slots, turrets, bullets, damage.
public class WeaponsTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from a fresh World(): random
    /// seed 7, damage numbers on, model id 1 and adventure mode.
    /// </summary>
    public WeaponsTests() { WeaponsScenes.World(); }

    /// <summary>
    /// Only the first twenty log lines are joined, which keeps a failure message readable when a
    /// script logs every frame.
    /// </summary>
    static string Log() { return string.Join("\n", EngineHost.Log.Take(20)); }

    /// <summary>
    /// The log is passed as the assertion message, so a failure shows what the engine reported and
    /// not just a false condition.
    /// </summary>
    static void NoErrors() { Assert.True(EngineHost.ErrorCount == 0, Log()); }

    // Installs turret `id` (a T) in a player slot at the origin with an enemy at (x, 0); runs `seconds`.
    static 敌人属性 FireAt<T>(int id, System.Action<T> setup, float x = 4, float seconds = 4) where T : 炮台基础
    {
        // The turret prefab is registered under the dictionary path for `id` before Player builds
        // a slot whose 初始炮台ID is that same id.
        WeaponsScenes.Turret(id, setup);
        WeaponsScenes.Player(Vector3.zero, id);
        var enemy = WeaponsScenes.Enemy(new Vector3(x, 0, 0), 1000);
        // Seconds become whole frames, truncated: 4 gives 240 frames, 0.5 gives 30 and 1.5 gives
        // 90.
        Frames((int)(60 * seconds));
        // Checked here, so every caller's own assertions only run after an error-free run.
        NoErrors();
        return enemy;
    }

    [Fact]
    public void MachineGunInAPlayerSlotShootsTheNearestEnemyDown()
    {
        var bullet = WeaponsScenes.Bullet();
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = bullet; t.伤害 = 30; });
        WeaponsScenes.Player(Vector3.zero, 11);
        var enemy = WeaponsScenes.Enemy(new Vector3(4, 0, 0), 100);
        // At 30 a hit, a 100-health enemy needs four hits (120 ≥ 100); six seconds leaves room for
        // turning and for the interval between shots.
        Frames(60 * 6);
        NoErrors();
        // Unity's bool conversion is false for a destroyed object, so this asserts the enemy was
        // killed and removed, not merely hurt.
        Assert.False(enemy);
    }

    [Fact]
    public void SpreadTurretHitsTheEnemy()
    {
        var bullet = WeaponsScenes.Bullet();
        var e = FireAt<炮台_散射>(21, t => { t.子弹 = bullet; EngineHost.SetField(t, "弹幕数", 3); });
        // The lower bound 1 means the enemy is still alive; the upper bound means at least 30 was
        // taken.
        Assert.InRange(e.生命, 1, 1000 - 30);
    }

    [Fact]
    public void ElectricTowerFindsTurnsAndBursts()
    {
        var bullet = WeaponsScenes.Bullet();
        // A radius of 6 reaches the enemy FireAt puts at x = 4.
        var e = FireAt<炮台_电塔>(41, t => { t.子弹 = bullet; EngineHost.SetField(t, "攻击半径", 6f); EngineHost.SetField(t, "寻敌标签", new[] { 寻敌标签.敌人 }); });
        Assert.InRange(e.生命, 1, 1000 - 30);
    }

    /// <summary>
    /// Gives a laser turret the line renderer, the sound component and the three child objects its
    /// fields point at, with a 6-unit radius and a 1 s beam; both laser tests and the energy test
    /// use it.
    /// </summary>
    static void Laser(炮台_激光 t)
    {
        t.gameObject.AddComponent<LineRenderer>();
        t.gameObject.AddComponent<播放音效>();
        foreach (var f in new[] { "obj准备", "obj发射", "obj伤害" }) EngineHost.SetField(t, f, WeaponsScenes.Child(t.gameObject, f));
        EngineHost.SetField(t, "攻击半径", 6f);
        EngineHost.SetField(t, "持续时间", 1f);
        EngineHost.SetField(t, "寻敌标签", new[] { 寻敌标签.敌人 });
    }

    [Fact]
    public void LaserBeamsAndPushesTheEnemyOnLayer11()
    {
        // Only one second is run here, so the assertion just below can see the enemy still
        // untouched while the turret charges.
        var e = FireAt<炮台_激光>(101, t => { Laser(t); EngineHost.SetField(t, "推力", 3f); }, 4, 1);
        Assert.Equal(1000, e.生命);
        Assert.True(玩家状态.Player.Find("武器槽组/武器槽/101/obj准备").gameObject.activeSelf); // charging for 2 s first
        // After the first second showed no damage, the enemy is moved to layer 11; from then on
        // the test expects it to take damage and be pushed.
        e.gameObject.layer = 11;
        Frames(60 * 3);
        NoErrors();
        Assert.InRange(e.生命, 1, 1000 - 20);
        // The laser sits at the origin and the enemy at +x, so a positive x velocity means a push
        // directly away from the turret.
        Assert.True(e.GetComponent<Rigidbody>().velocity.x > 0);
    }

    [Fact]
    public void SawHurtsAndPushesWhatEntersIt()
    {
        // With the enemy at 0.5 and only 30 frames run, it starts inside the saw's trigger, and
        // exactly one 10-point hit is expected.
        var e = FireAt<炮台_横锯>(201, t => t.gameObject.AddComponent<BoxCollider>().isTrigger = true, 0.5f, 0.5f);
        Assert.Equal(1000 - 10, e.生命);
        Assert.NotEqual(Vector3.zero, e.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void WaterGunHurtsWhileTouching()
    {
        var e = FireAt<炮台_水枪>(202, t => t.gameObject.AddComponent<BoxCollider>().isTrigger = true, 0.5f, 0.5f);
        // Zero is allowed as the lower bound, so the test only requires at least 30 damage while
        // the enemy stays in contact.
        Assert.InRange(e.生命, 0, 1000 - 30);
    }

    [Fact]
    public void SummonTurretsDronesFollowAndFire()
    {
        var drone = WeaponsScenes.Drone();
        // The same drone prefab is listed twice, so the turret summons two drones of one kind; the
        // enemy sits 3 units away and the run lasts 5 s.
        var e = FireAt<炮台_召唤无人机>(1001, t => EngineHost.SetField(t, "召唤物", new[] { drone, drone }), 3, 5);
        Assert.InRange(e.生命, 1, 1000 - 30);
        // The drone is found before the player moves, so `d` keeps following one drone instance.
        var d = GameObject.Find("无人机(Clone)").transform;
        // Jumping the player 20 units away checks that the drone follows it: within three seconds
        // it must close to 10 units.
        玩家状态.Player.position = new Vector3(-20, 0, 0);
        Frames(60 * 3);
        NoErrors();
        Assert.InRange(Vector3.Distance(d.position, 玩家状态.Player.position), 0f, 10f);
    }

    // A wounded ally (友方属性) beside the player, and the player wounded too.
    static 友方属性 WoundedAllyAndPlayer(int turretId)
    {
        WeaponsScenes.Player(Vector3.zero, turretId);
        友方属性 ally = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("友方");
            go.tag = "友方";
            go.transform.position = new Vector3(2, 0, 0);
            go.AddComponent<BoxCollider>();
            go.AddComponent<Rigidbody>();
            ally = go.AddComponent<友方属性>();
        });
        // A frame is run first, so the ally and player have gone through a frame before the health
        // values below are written.
        Frames(1);
        ally.设置生命(50, 100);
        玩家状态.生命 = 100;
        // The attack bonus is pinned to 1 so that heal amounts do not depend on whatever earlier
        // code left in this static field.
        玩家状态.攻击力加成 = 1f;
        return ally;
    }

    [Fact]
    public void RepairStationHealsTheAllyInItsPulse()
    {
        WeaponsScenes.Turret<炮台_维修站>(121, t => { var c = t.gameObject.AddComponent<SphereCollider>(); c.isTrigger = true; c.radius = 3; });
        var ally = WoundedAllyAndPlayer(121);
        Frames(60 * 3);
        NoErrors();
        // From 50 health, at least 10 healed within three seconds of pulses passes; full health
        // also passes.
        Assert.InRange(ally.生命, 60, 100);
    }

    [Fact]
    public void HealBeamHealsTheMostWoundedFirst()
    {
        WeaponsScenes.Turret<炮台_修复光线>(111);
        var ally = WoundedAllyAndPlayer(111);
        Frames(60 * 4);
        NoErrors();
        // The player at 100 is below half of its maximum, so the beam must pick the player over
        // the ally at 50/100. The ally staying at exactly 50 shows the beam healed only one
        // target.
        Assert.True(玩家状态.生命 > 100 && 100 < 玩家状态.最大生命 / 2);
        Assert.Equal(50, ally.生命);
        // Once the player is full, the ally is the only one wounded, and the next five seconds
        // must heal it by at least 10.
        玩家状态.生命 = 玩家状态.最大生命;
        Frames(60 * 5);
        NoErrors();
        Assert.InRange(ally.生命, 60, 100);
    }

    // The held ally goes while healed (the rescan stopped while it was held): the beam takes the next wounded.
    [Fact]
    public void HealBeamTurnsToTheNextWoundedWhenItsTargetGoes()
    {
        WeaponsScenes.Turret<炮台_修复光线>(111);
        var ally = WoundedAllyAndPlayer(111);
        玩家状态.生命 = 玩家状态.最大生命;
        // A maximum of 1000 keeps the ally wounded for the whole five seconds, so the beam is
        // still holding it when it is destroyed.
        ally.设置生命(10, 1000);
        Frames(60 * 5);
        // The beam healed the ally by at least 10 but had not finished (below 999) when the ally
        // is removed.
        Assert.InRange(ally.生命, 20, 999);
        Object.Destroy(ally.gameObject);
        // The player is made the only wounded target left, so a rise above 100 shows the beam
        // moved to it.
        玩家状态.生命 = 100;
        Frames(60 * 3);
        NoErrors();
        Assert.True(玩家状态.生命 > 100);
    }

    [Fact]
    public void EveryInstalledTurretChargesItsEnergyAgainstThePlayer()
    {
        // Read from the dictionary entry for model id 1, which World() selects.
        int baseGen = 字典.机型[加载机型.加载机型ID].基础能量生成;
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.能量消耗 = 1; t.子弹 = WeaponsScenes.Bullet(); });
        WeaponsScenes.Turret<炮台_激光>(101, t => { t.能量消耗 = 2; Laser(t); });
        WeaponsScenes.Turret<炮台_维修站>(121, t => { t.能量消耗 = 3; t.gameObject.AddComponent<SphereCollider>().isTrigger = true; });
        WeaponsScenes.Turret<炮台_修复光线>(111, t => t.能量消耗 = 4);
        WeaponsScenes.Player(Vector3.zero, 11, 101, 121, 111);
        Frames(60 * 3 + 30);
        NoErrors();
        // The four turrets cost 1 + 2 + 3 + 4 = 10, so generation must be the model's base minus
        // exactly 10 once all are installed.
        Assert.Equal(baseGen - 10, (int)玩家状态.能量生成);
    }

    [Fact]
    public void EnemyBulletsHitThePlayerThroughItsStateAndPassOtherEnemies()
    {
        WeaponsScenes.Player(Vector3.zero);
        var other = WeaponsScenes.Enemy(new Vector3(2, 0, 0), 100);
        WeaponsScenes.Tank(new Vector3(4, 0, 0), WeaponsScenes.Bullet(push: 3));
        Frames(60);
        // After a second of setup, damage immunity is cleared so that the next tank hit shows up
        // in the player's health.
        玩家状态.伤害免疫 = 0f;
        int before = 玩家状态.生命;
        Frames(60 * 2);
        NoErrors();
        Assert.True(玩家状态.生命 < before);
        Assert.NotEqual(Vector3.zero, 玩家状态.Player.GetComponent<Rigidbody>().velocity);
        // The other enemy stands at x = 2, between the tank at 4 and the player; its full health
        // shows enemy bullets pass through their own side.
        Assert.Equal(100, other.生命);
    }

    [Fact]
    public void PlayerBulletsPushTheEnemyAndShowTheDamage()
    {
        var bullet = WeaponsScenes.Bullet(push: 2);
        // Push 2 and two seconds against the enemy at x = 4.
        var e = FireAt<炮台_机枪>(11, t => { t.子弹 = bullet; t.伤害 = 30; }, 4, 2);
        Assert.InRange(e.生命, 1, 970);
        Assert.True(e.GetComponent<Rigidbody>().velocity.x > 0);
        // The first child of the damage display holder is the first number shown, which must read
        // the 30 dealt.
        var number = GameObject.Find("Canvas/UI/状态显示/伤害显示").transform.GetChild(0).GetComponent<Text>();
        Assert.Equal("30", number.text);
    }

    [Fact]
    public void SlowBulletSlowsTheEnemyForItsTime()
    {
        var slow = WeaponsScenes.Bullet(extra: go => EngineHost.SetField(go.AddComponent<碰撞判定后_减速>(), "减速时间", 3f));
        // A 5 s attack interval lets at most one slowing bullet land during the 5 s the test
        // watches.
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = slow; t.伤害 = 1; EngineHost.SetField(t, "攻击间隔", 5f); });
        WeaponsScenes.Player(Vector3.zero, 11);
        // Range 1 and speed 0 keep the tank from shooting at or moving towards the player 4 units
        // away, so only 移速 changes.
        var tank = WeaponsScenes.Tank(new Vector3(4, 0, 0), WeaponsScenes.Bullet(), 1, 0);
        Frames(60 * 2);
        NoErrors();
        // Two seconds in, the slow is active and 移速 reads 0.7.
        Assert.Equal(0.7f, tank.移速, 3);
        Frames(60 * 3);
        // Three seconds later the 3 s slow has run out and 移速 is back to 1.
        Assert.Equal(1f, tank.移速, 3);
    }

    [Fact]
    public void StunBulletStopsTheTank()
    {
        var stun = WeaponsScenes.Bullet(extra: go => EngineHost.SetField(go.AddComponent<碰撞判定后_控制>(), "控制时间", 3f));
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = stun; t.伤害 = 1; EngineHost.SetField(t, "攻击间隔", 5f); });
        WeaponsScenes.Player(Vector3.zero, 11);
        // The tank moves at 3 with range 1, so without the stun it would keep driving towards the
        // player.
        var tank = WeaponsScenes.Tank(new Vector3(5, 0, 0), WeaponsScenes.Bullet(), 1, 3);
        Frames(60 * 2);
        // The position at two seconds is the reference; a second later the tank must not have
        // moved at all.
        var held = tank.transform.position;
        Frames(60);
        NoErrors();
        Assert.Equal(held, tank.transform.position);
        Frames(60 * 3);
        // After the 3 s stun ends, the tank moves again.
        Assert.NotEqual(held, tank.transform.position);
    }

    // The reflector sends each kind back: a straight bullet turns, a force bullet flies back (velocity negated), a homing
    // one takes a new target on its new side.
    [Theory]
    [InlineData("直线"), InlineData("推力"), InlineData("追踪")]
    public void ReflectorTurnsEnemyBulletsBackOntoTheEnemy(string kind)
    {
        WeaponsScenes.Player(Vector3.zero);
        var bullet = kind == "推力" ? WeaponsScenes.Bullet<子弹飞行_推力>(b => EngineHost.SetField(b, "推力", 8f))
            : kind == "追踪" ? WeaponsScenes.Bullet<子弹飞行_追踪>(b => { }) : WeaponsScenes.Bullet();
        // The tank at x = 5 fires at the player at the origin with its default range of 6.
        var tank = WeaponsScenes.Tank(new Vector3(5, 0, 0), bullet);
        EngineHost.Build(() =>
        {
            var go = new GameObject("反射器");
            go.transform.position = new Vector3(2, 0, 0);
            var r = go.AddComponent<触发物体_子弹处理>();
            // The reflector sits at x = 2, on the bullets' path, and only reacts to objects tagged
            // as enemy bullets.
            EngineHost.SetField(r, "触发半径", 0.5f);
            EngineHost.SetField(r, "触发标签", new System.Collections.Generic.List<可交互物体标签> { 可交互物体标签.敌人子弹 });
        });
        Frames(1);
        int before = 玩家状态.生命;
        Frames(60 * 3);
        NoErrors();
        // The player's health is unchanged, so no bullet got past the reflector; the tank's lost
        // health shows the bullets came back and hit it.
        Assert.Equal(before, (int)玩家状态.生命);
        Assert.InRange(tank.生命, 1, 999);
    }

    [Theory]
    [InlineData("推力"), InlineData("追踪"), InlineData("导弹"), InlineData("光弹")]
    public void EachFlightKindReachesAndHitsTheEnemy(string kind)
    {
        Transform bullet = null;
        switch (kind)
        {
            case "推力": bullet = WeaponsScenes.Bullet<子弹飞行_推力>(b => EngineHost.SetField(b, "推力", 8f)); break;
            case "追踪": bullet = WeaponsScenes.Bullet<子弹飞行_追踪>(b => { }); break;
            // The missile starts at 4 and may reach 10, enough to cover 4 units within the three
            // seconds run.
            case "导弹": bullet = WeaponsScenes.Bullet<子弹_导弹>(b => { EngineHost.SetField(b, "飞行速度", 4f); EngineHost.SetField(b, "飞行最高速度", 10f); }); break;
            case "光弹": bullet = WeaponsScenes.Bullet<子弹_光弹_等级提升>(b => { }); break;
        }
        var e = FireAt<炮台_机枪>(11, t => { t.子弹 = bullet; t.伤害 = 30; }, 4, 3);
        Assert.InRange(e.生命, 1, 970);
    }

    [Fact]
    public void MinesTakeTheColourOfTheirSide()
    {
        var mine = WeaponsScenes.Bullet<子弹_地雷>(b => EngineHost.SetField(b, "需要修改颜色的渲染器", new[] { b.gameObject.AddComponent<SpriteRenderer>() }));
        // The enemy is 20 units away, so the 1.5 s run places a mine without it reaching the
        // enemy; Find then gets that placed clone.
        FireAt<炮台_机枪>(11, t => t.子弹 = mine, 20, 1.5f);
        var placed = GameObject.Find("子弹(Clone)").GetComponent<SpriteRenderer>();
        Assert.Equal((Color)new Color32(119, 255, 74, 100), placed.color);
    }

    [Fact]
    public void ShockwavePushesTaggedBodiesOutwardHarderWhenNear()
    {
        // The player is put 20 units below, outside the wave's range of 4, so only the placed
        // bodies are affected.
        WeaponsScenes.Player(new Vector3(0, -20, 0));
        var near = WeaponsScenes.Enemy(new Vector3(1, 0, 0));
        var far = WeaponsScenes.Enemy(new Vector3(-3, 0, 0));
        // Tagged 友方 rather than 敌人, this body falls outside the wave's trigger list and must stay
        // still.
        var ally = WeaponsScenes.Enemy(new Vector3(0, 1, 0), 100, "友方");
        EngineHost.Build(() =>
        {
            var wave = new GameObject("冲击波").AddComponent<触发物体_推力>();
            EngineHost.SetField(wave, "触发标签", new System.Collections.Generic.List<可交互物体标签> { 可交互物体标签.敌人 });
            EngineHost.SetField(wave, "推力", new Vector2(8, 2));
            EngineHost.SetField(wave, "触发范围", 4f);
        });
        Frames(3);
        NoErrors();
        // The near enemy sits on the +x side and the far one on the −x side, so outward pushes
        // give opposite signs on x.
        float n = near.GetComponent<Rigidbody>().velocity.x, f = far.GetComponent<Rigidbody>().velocity.x;
        Assert.True(n > 0 && f < 0, n + " " + f);
        // n > −f compares sizes: the body 1 unit away must move faster than the one 3 units away.
        Assert.True(n > -f, n + " " + f);
        Assert.Equal(Vector3.zero, ally.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void MeleeHitBoxesStrikeThePlayerAsTheirModeSays()
    {
        WeaponsScenes.Player(Vector3.zero);
        // Two frames run before the reference health is read, so start-up changes are not counted
        // as melee damage.
        Frames(2);
        int before = 玩家状态.生命;
        EngineHost.Build(() =>
        {
            var strobe = new GameObject("近战");
            strobe.AddComponent<BoxCollider>().isTrigger = true;
            var m = strobe.AddComponent<近战伤害>();
            EngineHost.SetField(m, "阵营", 阵营.敌人);
            EngineHost.SetField(m, "伤害", 5);
            EngineHost.SetField(m, "方式", 近战伤害.触发方式.频闪);
            EngineHost.SetField(m, "触发器动态开关频率", 0.4f);
            var once = new GameObject("近战_非子弹");
            once.AddComponent<BoxCollider>().isTrigger = true;
            var o = once.AddComponent<近战伤害_非子弹>();
            EngineHost.SetField(o, "阵营", 阵营.敌人);
            EngineHost.SetField(o, "伤害", 100);
            EngineHost.SetField(o, "方式", 近战伤害_非子弹.触发方式.开后一直关);
        });
        Frames(60 * 2);
        NoErrors();
        // Difficulty 1 raises a hit of n to n + (int)(1.02 n + 1): the one-shot box hits once (203), the
        // strobe (on 0.1 s every 0.5 s) four times (11 each).
        Assert.Equal(203 + 4 * 11, before - 玩家状态.生命);
    }

    // 磁性 on 肉体 halves the hit (30 → 15), shown in 磁性's colour.
    [Fact]
    public void DamageTypeAgainstStructureSetsTheNumberAndItsColour()
    {
        var bullet = WeaponsScenes.Bullet();
        // A 5 s interval lets only one shot land in the two-second run, so the health and the
        // number can be checked exactly.
        WeaponsScenes.Turret<炮台_机枪>(11, t => { t.子弹 = bullet; t.伤害 = 30; t.类型 = 伤害参数类型.磁性; EngineHost.SetField(t, "攻击间隔", 5f); });
        WeaponsScenes.Player(Vector3.zero, 11);
        var e = WeaponsScenes.Enemy(new Vector3(4, 0, 0), 1000, "敌人", go => EngineHost.SetField(go.GetComponent<敌人属性>(), "结构", 敌人种类_结构.肉体));
        Frames(120);
        NoErrors();
        Assert.Equal(1000 - 15, e.生命);
        var number = GameObject.Find("Canvas/UI/状态显示/伤害显示").transform.GetChild(0).GetComponent<Text>();
        Assert.Equal("15", number.text);
        Assert.Equal((Color)new Color32(0, 233, 226, 255), number.color);
    }

    [Fact]
    public void ShieldSoaksEnemyShotsUntilItBreaksThenHides()
    {
        // The slot asks for turret 131 before its prefab is registered; the three seconds of
        // frames below come after the registration.
        WeaponsScenes.Player(Vector3.zero, 131);
        EngineHost.RegisterPrefab(字典.道具[131].地址, () =>
        {
            var go = new GameObject("护盾");
            go.AddComponent<SphereCollider>().radius = 3;
            var s = go.AddComponent<护盾基础>();
            EngineHost.SetField(s, "护盾", WeaponsScenes.Child(go, "护盾").transform);
            EngineHost.SetField(s, "最大护盾", 100);
            EngineHost.SetField(s, "护盾回复", 100);
            return go;
        });
        Frames(60 * 3);
        int before = 玩家状态.生命;
        // Bullet speed 30 and range 6 put the tank's volleys on the player quickly.
        var tank = WeaponsScenes.Tank(new Vector3(5, 0, 0), WeaponsScenes.Bullet(30), 6);
        EngineHost.SetField(tank.GetComponent<敌人AI_坦克>(), "伤害", 60);
        // Three bullets of 60 make 180 a volley, more than the 100 the shield holds, so the shield
        // must break.
        EngineHost.SetField(tank.GetComponent<敌人AI_坦克>(), "弹幕数", 3);
        Frames(25);
        NoErrors();
        var shield = GameObject.Find("Player/武器槽组/武器槽/131");
        // No side is set on this prefab, yet its tag must read 友方护盾 once it is in a player slot.
        Assert.Equal("友方护盾", shield.tag);
        Assert.Equal(before, (int)玩家状态.生命);
        // At 25 frames the shield has taken every hit and is still shown.
        Assert.True(shield.transform.Find("护盾").gameObject.activeSelf);
        Frames(25);
        // Twenty-five frames later the shield is used up and hidden, and damage reaches the
        // player.
        Assert.False(shield.transform.Find("护盾").gameObject.activeSelf);
        Assert.True(玩家状态.生命 < before);
    }

    [Fact]
    public void SlotMarkerAndWeaponListSwapTheInstalledTurret()
    {
        WeaponsScenes.Turret<炮台_机枪>(11, t => t.子弹 = WeaponsScenes.Bullet());
        WeaponsScenes.Turret<炮台_散射>(21, t => t.子弹 = WeaponsScenes.Bullet());
        var list = WeaponsScenes.WeaponList();
        var player = WeaponsScenes.Player(Vector3.zero, 11);
        Frames(2);
        var slot = player.Find("武器槽组/武器槽");
        Assert.NotNull(slot.Find("11").GetComponent<炮台_机枪>());
        // The player owns 21 and 111, but only 21 must get a row when the list is opened from the
        // marker.
        玩家状态.玩家武器[21] = 1;
        玩家状态.玩家武器[111] = 1;
        // The slot marker is instanced as the first child of the canvas marker holder.
        var marker = GameObject.Find("Canvas/UI/界面/武器槽显示").transform.GetChild(0).GetComponent<武器槽UI显示>();
        WeaponsScenes.Click(marker, marker.按下);
        var row = list.transform.Find("内容列表/21");
        Assert.Equal("散弹Lv1", row.Find("名称").GetComponent<Text>().text);
        Assert.Null(list.transform.Find("内容列表/111"));
        // Choosing row 21 installs it in the clicked slot.
        WeaponsScenes.Click(row, () => list.物品按钮(row));
        Frames(1);
        NoErrors();
        Assert.Null(slot.Find("11"));
        Assert.NotNull(slot.Find("21").GetComponent<炮台_散射>());
        Assert.Equal(21, slot.GetComponent<武器槽>().当前武器ID);
        // The replaced turret 11 goes back to the player's weapons with count 1, and 21, owned
        // once, leaves the inventory.
        Assert.Equal(1, (int)玩家状态.玩家武器[11]);
        Assert.False(玩家状态.玩家武器.ContainsKey(21));
    }

    [Fact]
    public void DroppingFromTheListLeavesPickupsByThePlayer()
    {
        EngineHost.RegisterPrefab("物体/道具箱", () =>
        {
            var go = new GameObject("道具箱");
            go.AddComponent<Rigidbody>();
            go.AddComponent<道具箱>();
            WeaponsScenes.Child(go, "sprite").AddComponent<SpriteRenderer>();
            WeaponsScenes.Child(go, "颜色背景").AddComponent<SpriteRenderer>();
            return go;
        });
        EngineHost.Build(() => { new GameObject("掉落物"); new GameObject("商店").AddComponent<商店系统>(); });
        var list = WeaponsScenes.WeaponList();
        WeaponsScenes.Player(new Vector3(3, 3, 0));
        Frames(2);
        // Three of weapon 21 and two of item 10001 are set before the list is refreshed, so both
        // get rows.
        玩家状态.玩家武器[21] = 3;
        玩家状态.玩家道具[10001] = 2;
        list.刷新武器列表_默认数据();
        var row = list.transform.Find("内容列表/21");
        WeaponsScenes.Click(row, () => list.物品按钮(row));
        Assert.True(list.transform.Find("丢弃窗口").gameObject.activeSelf);
        // Dropping one takes the count from 3 to 2 and closes the drop window.
        WeaponsScenes.Click(list, list.按钮_丢弃一个);
        Assert.Equal(2, (int)玩家状态.玩家武器[21]);
        // The list still shows the held item, and the loss recounted the items.
        Assert.True(list.transform.Find("内容列表/10001").gameObject.activeSelf);
        Assert.Equal(2, (int)玩家状态.当前道具数量);
        Assert.False(list.transform.Find("丢弃窗口").gameObject.activeSelf);
        WeaponsScenes.Click(row, () => list.物品按钮(row));
        // Drop-all removes the remaining two, so with the first drop, three boxes end up under
        // 掉落物.
        WeaponsScenes.Click(list, list.按钮_丢弃全部);
        Frames(1);
        NoErrors();
        Assert.False(玩家状态.玩家武器.ContainsKey(21));
        var dropped = GameObject.Find("掉落物").transform;
        Assert.Equal(3, dropped.childCount);
        foreach (Transform box in dropped)
        {
            Assert.Equal(21, box.GetComponent<道具箱>().ID);
            // Each box must land between 0.5 and 2 units from the player at (3, 3).
            Assert.InRange(Vector3.Distance(box.position, 玩家状态.Player.position), 0.5f, 2f);
        }
    }

    // In a run started from the menu (its start readies the creature registry the ally joins), the 战车 with turret
    // 11 in a main slot.
    [Fact]
    public void LoadoutPagerPagesFromThePlayerToAnAllyAndBack()
    {
        WeaponsScenes.Turret<炮台_机枪>(11, t => t.子弹 = WeaponsScenes.Bullet());
        // The vehicle's turret-11 slot is built on the parent of its attack module.
        PlayerScenes.Vehicle<机型_战车>("战车", null, 攻击模块 => WeaponsScenes.Slot(攻击模块.parent.gameObject, 武器槽类型.主武器, 11));
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 1);
        装载武器界面切换 pager = null;
        EngineHost.Build(() =>
        {
            var ally = new GameObject("友方");
            ally.tag = "友方";
            ally.AddComponent<友方属性>();
            EngineHost.SetField(ally.AddComponent<生物登记>(), "类型", 生物类型.召唤物);
            // The ally gets a wingman-type slot with no starting turret, making it the second
            // page.
            WeaponsScenes.Slot(ally, 武器槽类型.僚机武器, 0);
            var go = new GameObject("装载武器界面");
            pager = go.AddComponent<装载武器界面切换>();
            WeaponsScenes.Child(go, "内容");
            var bars = WeaponsScenes.Child(go, "载具状态显示");
            foreach (var bar in new[] { "血量", "能量" })
            {
                var b = WeaponsScenes.Child(bars, bar);
                WeaponsScenes.Child(b, "Image").AddComponent<Image>();
                WeaponsScenes.Child(b, "Text").AddComponent<Text>();
                WeaponsScenes.Child(b, "生成").AddComponent<Text>();
            }
            EngineHost.SetField(pager, "文本", WeaponsScenes.Child(go, "文本").AddComponent<Text>());
            EngineHost.SetField(pager, "图标", WeaponsScenes.Child(go, "图标").AddComponent<Image>());
            EngineHost.SetField(pager, "左按钮", WeaponsScenes.Child(go, "左").AddComponent<Button>());
            EngineHost.SetField(pager, "右按钮", WeaponsScenes.Child(go, "右").AddComponent<Button>());
        });
        Frames(2);
        // The UI is only flagged open after two frames, so the pager's reaction to opening starts
        // from a finished scene.
        UI管理.是否打开UI = true;
        Frames(1);
        NoErrors();
        var text = pager.transform.Find("文本").GetComponent<Text>();
        var hp = pager.transform.Find("载具状态显示/血量/Text").GetComponent<Text>();
        var markers = GameObject.Find("Canvas/UI/界面/武器槽显示").transform;
        // Two pages: the player first, then the registered ally.
        Assert.Equal("1/2", text.text);
        Assert.Equal("机枪Lv1", GameObject.Find("Canvas/UI/界面/已装载炮台名称").transform.GetChild(0).Find("名称显示").GetComponent<Text>().text);
        Assert.Equal(玩家状态.生命 + "/" + 玩家状态.最大生命, hp.text);
        WeaponsScenes.Click(pager.transform.Find("右"), pager.按下_右按钮);
        Assert.Equal("2/2", text.text);
        // The ally's 友方属性 is untouched, and its health reads 100/100.
        Assert.Equal("100/100", hp.text);
        Assert.False(markers.GetChild(0).gameObject.activeSelf);
        // Marker child 0 belongs to the player's slot and child 1 to the ally's; only the page's
        // owner shows.
        Assert.True(markers.GetChild(1).gameObject.activeSelf);
        // A second press on the right button from page 2 wraps round to page 1.
        WeaponsScenes.Click(pager.transform.Find("右"), pager.按下_右按钮);
        Assert.Equal("1/2", text.text);
        Assert.True(markers.GetChild(0).gameObject.activeSelf);
        Assert.False(markers.GetChild(1).gameObject.activeSelf);
        // Closed on the ally and opened again, it shows the player's markers alone.
        WeaponsScenes.Click(pager.transform.Find("右"), pager.按下_右按钮);
        UI管理.是否打开UI = false;
        Frames(1);
        UI管理.是否打开UI = true;
        Frames(1);
        Assert.Equal("1/2", text.text);
        Assert.True(markers.GetChild(0).gameObject.activeSelf);
        Assert.False(markers.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void BounceLimitKeepsBulletsNearTheirSpawn()
    {
        var bullet = WeaponsScenes.Bullet(4, 0, go => EngineHost.SetField(go.AddComponent<子弹_弹射子弹限制>(), "弹射范围", 2f));
        var e = FireAt<炮台_机枪>(11, t => t.子弹 = bullet, 6, 3);
        Assert.Equal(1000, e.生命);
        var b = GameObject.Find("子弹(Clone)").transform;
        // At speed 4 for three seconds a free bullet would fly 12 units; the 2-unit bounce range
        // keeps it within 2.5 of its spawn at the origin, and the enemy at x = 6 is never hit.
        Assert.InRange(Vector3.Distance(b.position, Vector3.zero), 0f, 2.5f);
    }
}
