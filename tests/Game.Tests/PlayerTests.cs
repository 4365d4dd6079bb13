// Jobs P1-P8: the player's state, vehicles, controls, camera, skills and buffs, run from the main menu's start of a
// run (PlayerScenes) on the stand-in.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact builds its vehicle prefab, the main menu and a run through PlayerScenes, then drives
/// frames and reads 玩家状态. The traced numbers count 60 frames as one second: 8 × 0.6 gives 4.8 units
/// over Frames(60). Every fact ends by checking that the engine logged no errors.
/// </summary>
public class PlayerTests : EngineTest
{
    /// <summary>
    /// Holds the key for exactly one frame. The release takes effect only on the caller's next
    /// frame, so a skill that fires on the press has already acted when the assertion that follows
    /// checks energy.
    /// </summary>
    static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frames(1);
        EngineHost.ReleaseKey(key);
    }

    /// <summary>
    /// A 100 here is a physical hit from the enemy side, with the player as its target; the two
    /// nulls are passed as they stand.
    /// </summary>
    static 伤害参数类 Hit(int damage)
    {
        return new 伤害参数类(damage, 伤害参数类型.物理伤害, null, null, 玩家状态.Player, 阵营.敌人);
    }

    // The mode (1 冒险, 2 无尽, 3 防御 ...) and the vehicle group's first vehicle, with the vehicle's skill; then the
    // run's first second, after which the vehicle's attributes (max energy, speed ...) hold.
    static void Start<T>(string vehicle, int mode, int group) where T : 技能基础
    {
        // Order matters. Run loads "物体/机型/" + vehicle, so the prefab must be registered first, and
        // MainMenu builds the mode buttons and the vehicle menu that Run clicks.
        PlayerScenes.Vehicle<T>(vehicle);
        PlayerScenes.MainMenu();
        PlayerScenes.Run(mode, group);
        Frames(60);
    }

    [Fact]
    public void P1_AHitIsScaledByDifficultyAndImmunityAndNegativeDamageHeals()
    {
        Start<机型_战车>("战车", 2, 1);
        Assert.Equal(2000, (int)玩家状态.生命);

        // Difficulty 1: 100 + (int)(100 * 1.02 + 1).
        Assert.Equal(203, 玩家状态.生命变化(Hit(100)));
        // 生命变化 returns what it took: 2000 − 203 = 1797.
        Assert.Equal(1797, (int)玩家状态.生命);
        玩家状态.困难等级 = 5;
        // At difficulty 5 the same 100 takes 255, and 1797 − 255 = 1542.
        Assert.Equal(255, 玩家状态.生命变化(Hit(100)));
        Assert.Equal(1542, (int)玩家状态.生命);
        玩家状态.伤害免疫 = 0.5f;
        // The final step ignores the difficulty of 5 and applies only the immunity: 100 × (1 −
        // 0.5) = 50, so 1542 − 50 = 1492.
        玩家状态.生命变化_最终(Hit(100));
        Assert.Equal(1492, (int)玩家状态.生命);
        // Immunity above 1 turns the hit into a heal.
        玩家状态.伤害免疫 = 2f;
        // 100 × (1 − 2) = −100, so 1492 + 100 = 1592.
        玩家状态.生命变化_最终(Hit(100));
        Assert.Equal(1592, (int)玩家状态.生命);
        // Healing is scaled by the heal rate and stops at the maximum.
        玩家状态.生命回复率 = 0.5f;
        玩家状态.回复_生命(100);
        // 100 × 0.5 = 50 gives 1592 + 50 = 1642.
        Assert.Equal(1642, (int)玩家状态.生命);
        玩家状态.回复_生命(1000);
        // 1000 × 0.5 = 500 would reach 2142, so life is capped at 2000.
        Assert.Equal(2000, (int)玩家状态.生命);
        玩家状态.回复_生命(-50);
        // A negative heal leaves life unchanged.
        Assert.Equal(2000, (int)玩家状态.生命);
        // The rate is set on 玩家状态 itself, so it is put back for whichever test runs next.
        玩家状态.生命回复率 = 1f;
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P3_DeathInEndlessModeOpensTheDeathMenu()
    {
        Start<机型_战车>("战车", 2, 1);
        // With no immunity the whole 5000 lands, well over the 2000 life.
        玩家状态.伤害免疫 = 0f;
        玩家状态.生命变化(Hit(5000));
        // The death is handled on the following frame.
        Frames(1);
        Assert.Equal(0, (int)玩家状态.生命);
        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.False(玩家状态.Player.GetComponent<Collider>().enabled);
        // The death writes the record file 个人战绩 under DataDir/Save.
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(DataDir, "Save", "个人战绩")));
        Assert.Equal(0f, PlayerScenes.血量.fillAmount);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P3_DefenceModeRespawnsAfterTenSecondsAndADashLeftOnNoLongerLocksTurning()
    {
        // Mode 3, the fighter group 101.
        Start<机型_战机>("战机", 3, 101);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // The dash sets the turn lock; the rest of the test checks that the respawn clears it.
        Assert.Equal(1, 操作.是否旋转);
        玩家状态.Player.position = new Vector3(5, 5, 0);
        // 99999 goes through the final step, so it kills without any difficulty scaling.
        玩家状态.生命变化_最终(Hit(99999));
        Frames(1);
        Assert.False(玩家状态.Player.GetComponent<Collider>().enabled);
        Assert.False(玩家状态.Player.Find("模型").gameObject.activeSelf);
        // While dead, movement is locked.
        Assert.Equal(1, 操作.是否移动);
        Frames(1);
        // The countdown message appears one frame after the death and starts at 10.
        Assert.Equal("正在重生,倒计时:10", 系统消息面板.脚本.transform.Find("列表").GetChild(0).Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        Frames(60 * 9);
        // At about 9 s the player is still dead.
        Assert.Equal(0, (int)玩家状态.生命);
        Frames(60 * 2);
        // By 11 s the respawn has restored the fighter's 1000 life.
        Assert.Equal(1000, (int)玩家状态.生命);
        Assert.True(玩家状态.Player.GetComponent<Collider>().enabled);
        Assert.True(玩家状态.Player.Find("模型").gameObject.activeSelf);
        // The dash's effect did not come back with the respawn.
        Assert.False(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Assert.Equal(0, 操作.是否移动);
        Assert.Equal(0, 操作.是否旋转);
        Assert.Contains(玩家状态.Player, 生物列表.脚本.友方列表);
        // The button is off too: no drain, and a press after its cooldown turns the dash on.
        int 能量 = 玩家状态.能量;
        Frames(60 * 20);
        Assert.True(玩家状态.能量 > 能量);
        // Once the cooldown has run, a single press turns the dash back on.
        Key(KeyCode.Space);
        Assert.Equal(1, 操作.是否旋转);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P2_EachSecondRegeneratesAndRefreshesTheAttributes()
    {
        Start<机型_战车>("战车", 2, 1);
        // The 战车's energy attributes hold after the first second.
        Assert.Equal(1000, (int)玩家状态.最大能量);
        Assert.Equal(20, (int)玩家状态.能量生成);
        玩家状态.能量 = 995;
        玩家状态.生命 = 1000;
        玩家状态.护盾 = 0;
        玩家状态.玩家属性加成.生命回复_固定 = 7;
        玩家状态.玩家属性加成.护盾回复_固定 = 10;
        玩家状态.玩家属性加成.生命_加成_固定 = 500;
        // Energy 995 + 20 = 1015 is capped at 1000. The 1 beyond the 1500 is material held before
        // the tick.
        Frames(60);
        // 战车: 1000 energy, +20 a second; 15 over the top are 1500 material.
        Assert.Equal(1000, (int)玩家状态.能量);
        Assert.Equal(1501, (int)玩家状态.材料);
        // The fixed bonus gives 2000 + 500 = 2500 on this tick's refresh.
        Assert.Equal(2500, (int)玩家状态.最大生命);
        // Regeneration uses what the tick before refreshed.
        Frames(60);
        // The 7 regenerated is the fixed heal set above: 1000 + 7 = 1007.
        Assert.Equal(1007, (int)玩家状态.生命);
        // A full 1000 plus 20 overflows by 20, which adds 2000: 1501 + 2000 = 3501.
        Assert.Equal(3501, (int)玩家状态.材料);
        Assert.Equal(10, (int)玩家状态.护盾);
        // The bonus of one tick is counted once.
        Assert.Equal(2000, (int)玩家状态.最大生命);

        // A spend needs the material held.
        Assert.False(玩家状态.材料变化(-5000));
        // The refused spend took nothing, so 3501 − 3500 = 1.
        Assert.True(玩家状态.材料变化(-3500));
        Assert.Equal(1, (int)玩家状态.材料);
        // "2级" below shows that the difficulty was 1 before this step.
        玩家状态.困难等级变化(1);
        // A few frames let the status display refresh its texts.
        Frames(6);
        Assert.Equal("1", PlayerScenes.材料.text);
        Assert.Equal("2级", PlayerScenes.难度.text);
        Assert.Equal("1000 / 1000", PlayerScenes.能量.transform.parent.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        // 1007 / 2000 ≈ 0.5 to one decimal.
        Assert.Equal(0.5f, PlayerScenes.血量.fillAmount, 1);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_TheKeysMoveTheVehicleItFacesTheMouseAndTheCameraLeadsToIt()
    {
        Start<机型_战车>("战车", 2, 1);
        Assert.Equal(操作模式.经典, 操作.操作_模式);
        // The cursor sits 200 pixels to the right of where the world origin appears on screen.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(Vector3.zero) + new Vector3(200, 0, 0));
        EngineHost.PressKey(KeyCode.D);
        EngineHost.PressKey(KeyCode.W);
        Frames(60);
        EngineHost.ReleaseKey(KeyCode.D);
        EngineHost.ReleaseKey(KeyCode.W);
        // The second after release shows that the vehicle stops, since the position is checked
        // after it.
        Frames(60);
        // Speed 8 * 0.6 a second, diagonal; then it faces the cursor on its right.
        Vector3 p = 玩家状态.Player.position;
        // A diagonal splits 4.8 over both axes: 4.8 / √2 ≈ 3.39 on each.
        Assert.Equal(4.8f / 1.4142f, p.x, 1);
        Assert.Equal(4.8f / 1.4142f, p.y, 1);
        Assert.True(玩家状态.Player.up.x > 0.9f);
        Vector3 cursor = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The camera aims midway between the player and the cursor along x.
        Assert.Equal((p.x + cursor.x) / 2, 摄像机.摄像机方向.x, 2);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_TheFighterFliesAlongItsFacingAndWSpeedsItUp()
    {
        Start<机型_战机>("战机", 2, 101);
        Assert.Equal(操作模式.战机, 操作.操作_模式);
        // The cursor is 5 units above the fighter, so its facing turns up.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(玩家状态.Player.position + Vector3.up * 5));
        Frames(60);
        Vector3 a = 玩家状态.Player.position;
        Frames(60);
        // Idle: a third of speed 8, times 0.6, along its facing (toward the cursor).
        Vector3 b = 玩家状态.Player.position;
        // 8 × 0.6 / 3 = 1.6 units a second while idle.
        Assert.Equal(1.6f, (b - a).magnitude, 1);
        Assert.True(Vector3.Dot((b - a).normalized, 玩家状态.Player.up) > 0.99f);
        EngineHost.PressKey(KeyCode.W);
        // Two seconds let the speed build up before it is measured.
        Frames(120);
        Vector3 c = 玩家状态.Player.position;
        Frames(60);
        // Full speed is 8 × 0.6 = 4.8 units over one second.
        Assert.Equal(4.8f, (玩家状态.Player.position - c).magnitude, 1);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P5_TheCameraFollowsZoomsAndShakes()
    {
        Start<机型_战车>("战车", 2, 1);
        // The shake layer is a child of the camera rig, so it jitters without moving the follow
        // position.
        Transform 摄像机 = GameObject.Find("摄像机").transform, 抖动层 = 摄像机.Find("摄像机抖动层");
        Frames(60);
        Assert.Equal(12f, Camera.main.orthographicSize, 1);
        Assert.Equal(-10f, 摄像机.position.z);
        // The camera catches up within one frame, to the nearest unit.
        玩家状态.Player.position = new Vector3(10, 5, 0);
        Frames(1);
        Assert.Equal(10f, 摄像机.position.x, 0);
        Assert.Equal(5f, 摄像机.position.y, 0);

        // A shake within 30 units jitters the shake layer for its time; one farther away does nothing.
        EngineHost.Build(() => new GameObject("爆炸").AddComponent<摄像机_抖动>().transform.position = new Vector3(10, 40, 0));
        // From the camera at (10, 5) the blast at (10, 40) is 35 units away, beyond 30, so the
        // layer stays put.
        Frames(1);
        Assert.Equal(Vector3.zero, 抖动层.localPosition);
        // This blast is 5 units from the camera.
        EngineHost.Build(() => new GameObject("爆炸").AddComponent<摄像机_抖动>().transform.position = new Vector3(10, 10, 0));
        Frames(1);
        Assert.NotEqual(Vector3.zero, 抖动层.localPosition);
        // Each axis jitters within 0.02, so the offset is at most 0.02 × √2.
        Assert.True(抖动层.localPosition.magnitude <= 0.02f * 1.4142f);
        Frames(30);
        // After half a second the shake is over and the layer is back at zero.
        Assert.Equal(Vector3.zero, 抖动层.localPosition);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P6_P7_TheTankHealCostsEnergyAndWaitsForItsCooldown()
    {
        Start<机型_战车>("战车", 2, 1);
        技能按钮 按钮 = PlayerScenes.Button(0);
        Assert.True(按钮.gameObject.activeSelf);
        // No weapon slot was built, so the second button stays hidden.
        Assert.False(PlayerScenes.Button(1).gameObject.activeSelf);
        Assert.Equal("Space", 按钮.transform.Find("text按键显示").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("500", 按钮.transform.Find("消耗").GetComponent<UnityEngine.UI.Text>().text);
        // Too little energy: nothing.
        玩家状态.生命 = 500;
        Key(KeyCode.Space);
        Frames(60);
        // With too little energy the press neither heals nor spends.
        Assert.Equal(500, (int)玩家状态.生命);

        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // The 500 cost is taken on the press; regeneration may add a little.
        Assert.True(玩家状态.能量 <= 500);
        Assert.True(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Frames(60 * 5);
        // The cooldown runs from the use: 14 seconds are shown 5 s in.
        Assert.Equal("14", 按钮.transform.Find("text冷却时间显示").GetComponent<UnityEngine.UI.Text>().text);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // A press during the cooldown spends nothing.
        Assert.True(玩家状态.能量 > 500);
        Frames(60 * 6);
        // 20 ticks of 2000 * 0.5 / 20 over 10 s.
        Assert.Equal(1500, (int)玩家状态.生命);
        Assert.False(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P6_P7_TheBlinkWaitsForACharge()
    {
        // 闪现阶段一 is an inactive row under the model, and the blink spawns a clone of it.
        PlayerScenes.Vehicle<机型_战机1>("A1", s => EngineHost.SetField(s, "闪现阶段一", MainMenuScene.Row(s.transform, "闪现阶段一", false).transform));
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 201);
        技能按钮 按钮 = PlayerScenes.Button(0);
        Text 充能 = 按钮.transform.Find("text充能层数").GetComponent<Text>();
        玩家状态.能量 = 1000;
        Frames(2);
        // The blink starts with no charge.
        Assert.Equal("0", 充能.text);
        Key(KeyCode.Space);
        // Without a charge, the press spends no energy.
        Assert.Equal(1000, (int)玩家状态.能量);
        Frames(60 * 13);
        // One charge has built up by 13 s.
        Assert.Equal("1", 充能.text);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // A blink costs 100 and uses the charge.
        Assert.Equal(900, (int)玩家状态.能量);
        Assert.Equal("0", 充能.text);
        // A kick of 15 + 9.5 / 2 along its facing.
        Assert.Equal(19.75f, 玩家状态.Player.GetComponent<Rigidbody>().velocity.magnitude, 1);
        Assert.NotNull(GameObject.Find("闪现阶段一(Clone)"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P6_P7_TheFighterDashIsOnUntilPressedAgainAndDrainsEnergyWhileOn()
    {
        Start<机型_战机>("战机", 2, 101);
        // The fighter first turns toward a cursor above it.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(玩家状态.Player.position + Vector3.up * 5));
        Frames(60);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // Turning the dash on costs 20 at once.
        Assert.Equal(980, (int)玩家状态.能量);
        Assert.Equal(1, 操作.是否旋转);
        Assert.True(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Quaternion facing = 玩家状态.Player.rotation;
        // The cursor jumps away; the locked facing must ignore it.
        EngineHost.SetMousePosition(Vector3.zero);
        Vector3 a = 玩家状态.Player.position;
        Frames(120);
        // The dash eases to 10 on top of speed 8 and the idle third (1.6); it holds its facing, and the
        // drain matches the regeneration.
        Assert.True((玩家状态.Player.position - a).magnitude > 2 * 9f);
        Assert.Equal(facing.eulerAngles.z, 玩家状态.Player.eulerAngles.z, 2);
        Assert.True(玩家状态.能量 < 1000);
        Key(KeyCode.Space);
        Assert.Equal(0, 操作.是否旋转);
        Assert.False(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        // Turning it off starts the cooldown.
        Assert.Equal("19", PlayerScenes.Button(0).transform.Find("text冷却时间显示").GetComponent<Text>().text);
        Key(KeyCode.Space);
        // A press during the cooldown leaves the dash off.
        Assert.Equal(0, 操作.是否旋转);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P7_TheSaucerRaisesAttackSpeedForTenSeconds()
    {
        // The saucer is the first vehicle of group 601.
        Start<机型_飞碟>("飞碟", 2, 601);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // The boost costs 500.
        Assert.Equal(500, (int)玩家状态.能量);
        // The skill adds its bonus on its own tick, the player's refresh applies it on the next.
        Frames(120);
        Assert.Equal(1.5f, (float)玩家状态.攻击速度, 2);
        Assert.True(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Frames(60 * 10);
        // Ten seconds on, the attack speed is back to 1 and the effect is off.
        Assert.Equal(1f, (float)玩家状态.攻击速度, 2);
        Assert.False(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // A body segment or tail prefab of the worm: it keeps 1 unit behind the one before it.
    static Transform Segment(string name)
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var b = new GameObject(name);
            b.AddComponent<BoxCollider>();
            // Each segment keeps 1 unit behind the one it follows.
            EngineHost.SetField(b.AddComponent<机型_虫王身体移动>(), "保持距离", 1f);
            b.SetActive(false);
            return b;
        }).transform;
    }

    [Fact]
    public void P4_P7_TheWormAlwaysCrawlsForwardGrowsASegmentPerUseAndHalvesDamage()
    {
        PlayerScenes.Vehicle<机型_虫王>("虫王", s =>
        {
            EngineHost.SetField(s, "身体样式", Segment("身体"));
            EngineHost.SetField(s, "尾巴样式", Segment("尾巴"));
        });
        PlayerScenes.MainMenu();
        // Vehicle 501 is unlocked before the run picks its group.
        机型参数类.解锁机型(501);
        PlayerScenes.Run(2, 501);
        Assert.Equal(操作模式.虫王, 操作.操作_模式);
        Transform 列表 = GameObject.Find("虫王身体列表").transform;
        // At the start the list holds only the tail.
        Assert.Equal("尾巴(Clone)", 列表.GetChild(0).name);
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(玩家状态.Player.position + Vector3.up * 5));
        // Four seconds let the worm reach full speed toward the cursor above it.
        Frames(60 * 4);
        // Full speed 7 * 0.6 with no key held.
        Vector3 a = 玩家状态.Player.position;
        Frames(60);
        // 7 × 0.6 = 4.2 units a second.
        Assert.Equal(4.2f, (玩家状态.Player.position - a).magnitude, 1);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // Growing costs 80.
        Assert.Equal(920, (int)玩家状态.能量);
        // One use adds one body segment, next to the tail.
        Assert.Equal(2, 列表.childCount);
        Frames(120);
        Transform 身体 = 列表.GetChild(1), 尾巴 = 列表.GetChild(0);
        Assert.Equal("Player", 身体.tag);
        // Head to body and body to tail are each 1 unit apart after two seconds.
        Assert.Equal(1f, Vector3.Distance(身体.position, 玩家状态.Player.position), 0);
        Assert.Equal(1f, Vector3.Distance(尾巴.position, 身体.position), 0);
        玩家状态.困难等级 = 0;
        玩家状态.生命 = 10000;
        玩家状态.生命变化_最终(Hit(100));
        // 10000 − 50: the worm takes half of the 100.
        Assert.Equal(9950, (int)玩家状态.生命);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    static Transform Buff()
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var b = new GameObject("护甲");
            // The buff lasts 2 s and is named 护甲, so tests find it by that name.
            EngineHost.SetField(b.AddComponent<Buff基础>(), "持续时间", 2f);
            return b;
        }).transform;
    }

    [Fact]
    public void P7_TheRepairStationTakesTheNextSlotAndBuffsAlliesInItsRange()
    {
        PlayerScenes.Vehicle<机型_战车>("战车", null, 攻击模块 =>
        {
            // The station row gets a child named 特效, which the skill uses as its effect.
            var 站 = MainMenuScene.Row(攻击模块, "维修站", true, "特效");
            var 范围 = 站.AddComponent<SphereCollider>();
            范围.radius = 5;
            范围.isTrigger = true;
            // The range collider starts off; the skill turns it on when used and off again later.
            范围.enabled = false;
            var 技能 = 站.AddComponent<技能_维修站>();
            EngineHost.SetField(技能, "检测范围", 范围);
            EngineHost.SetField(技能, "技能特效", 站.transform.Find("特效").gameObject);
            EngineHost.SetField(技能, "buff", Buff());
            // Only the friendly tag is searched, so the enemy inside the range gets nothing.
            EngineHost.SetField(技能, "tag", new[] { 寻敌标签.友方 });
        });
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 1);
        GameObject 友方 = null, 敌人 = null;
        EngineHost.Build(() =>
        {
            友方 = new GameObject("友方");
            友方.tag = "友方";
            友方.AddComponent<BoxCollider>();
            友方.AddComponent<敌人属性>();
            // Both targets are 2 units away, inside the radius of 5.
            友方.transform.position = new Vector3(2, 0, 0);
            敌人 = new GameObject("敌人");
            敌人.tag = "敌人";
            敌人.AddComponent<BoxCollider>();
            敌人.AddComponent<敌人属性>();
            敌人.transform.position = new Vector3(0, 2, 0);
        });
        Frames(60);
        // The station under 攻击模块 shows the second button.
        Assert.True(PlayerScenes.Button(1).gameObject.activeSelf);
        玩家状态.能量 = 1000;
        Key(KeyCode.Alpha1);
        Frames(3);
        // The use took all 1000 energy.
        Assert.Equal(0, (int)玩家状态.能量);
        Assert.NotNull(友方.transform.Find("护甲"));
        Assert.Null(敌人.transform.Find("护甲"));
        Frames(12);
        // After about 15 frames the range is off again.
        Assert.False(玩家状态.Player.Find("攻击模块/维修站").GetComponent<Collider>().enabled);

        // The weapon goes, its button hides.
        Object.Destroy(玩家状态.Player.Find("攻击模块/维修站").gameObject);
        Frames(1);
        // With the station gone, its button hides one frame later.
        Assert.False(PlayerScenes.Button(1).gameObject.activeSelf);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P8_ABuffStacksOnItsTargetAndEndsAfterItsTime()
    {
        Start<机型_战车>("战车", 2, 1);
        Transform buff = Buff();
        Buff基础.生成Buff(玩家状态.Player, buff);
        // Spawning the buff twice on one target stacks into a single component.
        Buff基础.生成Buff(玩家状态.Player, buff);
        Frames(1);
        Assert.Single(玩家状态.Player.GetComponentsInChildren<Buff基础>());
        Assert.NotNull(玩家状态.Player.Find("护甲").GetComponent<Buff基础>());
        Frames(60 * 3);
        // At 3 s the buff is still there, past one buff's 2 s.
        Assert.NotNull(玩家状态.Player.Find("护甲"));
        Frames(60 * 2);
        // By 5 s it has ended.
        Assert.Null(玩家状态.Player.Find("护甲"));

        // A creature takes it with its 敌人属性; anything else drops it.
        GameObject 怪 = null, 箱子 = null;
        EngineHost.Build(() =>
        {
            怪 = new GameObject("怪");
            怪.tag = "敌人";
            怪.AddComponent<敌人属性>();
            箱子 = new GameObject("箱子");
        });
        Buff基础.生成Buff(怪.transform, buff);
        Buff基础.生成Buff(箱子.transform, buff);
        Frames(1);
        // The creature's buff targets its own 敌人属性.
        Assert.Same(怪.GetComponent<敌人属性>(), 怪.transform.Find("护甲").GetComponent<Buff基础>().目标属性);
        Assert.Null(箱子.transform.Find("护甲"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_OnAndroidTheLeftStickMovesAndTheRightStickTurns()
    {
        try
        {
            PlayerScenes.Vehicle<机型_战车>("战车");
            PlayerScenes.MainMenu(安卓: true);
            PlayerScenes.Run(2, 1);
            Frames(60);
            Assert.True(PlayerScenes.虚拟摇杆.gameObject.activeSelf);
            // Only the background of the current mode shows.
            Assert.True(PlayerScenes.摇杆背景[(int)操作模式.经典].activeSelf);
            Assert.False(PlayerScenes.摇杆背景[(int)操作模式.坦克].activeSelf);
            Assert.Null(GameObject.Find("操作_PC"));
            // On Android the button shows no key.
            Assert.Equal("", PlayerScenes.Button(0).transform.Find("text按键显示").GetComponent<Text>().text);

            // The left finger pushes right, the right finger points right: it moves right and turns to face right.
            EngineHost.BeginTouch(0, new Vector2(300, 200));
            EngineHost.BeginTouch(1, new Vector2(1800, 200));
            Frames(60);
            // Moving right at 8 × 0.6 gives 4.8 units in a second.
            Assert.Equal(4.8f, 玩家状态.Player.position.x, 1);
            Assert.True(玩家状态.Player.up.x > 0.9f);
            // Released, it stops and keeps its facing.
            EngineHost.EndTouch(0);
            EngineHost.EndTouch(1);
            Frames(30);
            float x = 玩家状态.Player.position.x;
            Frames(30);
            // With the touches ended, x holds still.
            Assert.Equal(x, 玩家状态.Player.position.x);
            Assert.True(玩家状态.Player.up.x > 0.9f);
            Assert.Equal(0, EngineHost.ErrorCount);
        }
        finally
        {
            // The existing note already covers this reset.
            游戏设置.平台 = 发布平台.PC; // the platform is static: the next test runs on PC
        }
    }

    [Fact]
    public void P7_TheSwiftRamsWithDamageFromItsSpeed()
    {
        PlayerScenes.Vehicle<机型_战机_穿梭者>("战机_风暴雨燕", s =>
        {
            var 撞击 = MainMenuScene.Row(s.transform, "撞击", true);
            撞击.AddComponent<BoxCollider>().isTrigger = true;
            var 近战 = 撞击.AddComponent<近战伤害>();
            EngineHost.SetField(近战, "阵营", 阵营.Player);
            EngineHost.SetField(s, "碰撞伤害", 近战);
        });
        PlayerScenes.MainMenu();
        // Vehicle 102 is unlocked so it can be picked from the list.
        机型参数类.解锁机型(102);
        MainMenuScene.模式按钮[2].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组101").GetComponent<Button>().onClick.Invoke();
        // Instead of the group's first vehicle, 102 is picked from the list by hand.
        MainMenuScene.机型菜单.选择机型(MainMenuScene.机型菜单.transform.Find("列表/102"));
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);
        // Two frames load the picked vehicle.
        Assert.Equal(102, 加载机型.加载机型ID);
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(Vector3.up * 5));
        Frames(60);
        敌人属性 敌人 = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("敌人");
            go.tag = "敌人";
            go.AddComponent<BoxCollider>();
            敌人 = go.AddComponent<敌人属性>();
            敌人.最大生命 = 1000;
            // The enemy stands 8 units ahead of the player's facing.
            go.transform.position = 玩家状态.Player.position + 玩家状态.Player.up * 8;
        });
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.True(玩家状态.Player.Find("模型/技能特效").gameObject.activeSelf);
        Frames(60);
        // Rammed once on the way through, for (dash + speed 9) * 10, the dash easing toward 10.
        int 伤害 = 1000 - 敌人.生命;
        // Damage falls between 150 and 190, since the dash is still easing up.
        Assert.InRange(伤害, 150, 190);
        // The swift passed through the enemy.
        Assert.True(Vector3.Distance(敌人.transform.position, 玩家状态.Player.position) > 8);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void P4_P7_TheTankTurnsWithADAndItsCannonWaitsForACharge()
    {
        Animator anim = null;
        PlayerScenes.Vehicle<机型_坦克>("坦克", s =>
        {
            // The Animator is added to the model, and the cannon fires from the model's own
            // transform.
            EngineHost.SetField(s, "anim", anim = s.gameObject.AddComponent<Animator>());
            EngineHost.SetField(s, "火炮发射器", s.transform);
        });
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 401);
        Assert.True(玩家状态.Player.GetComponent<Rigidbody>().isKinematic);
        // The Animator is read from the player's model in the run.
        anim = 玩家状态.Player.Find("模型").GetComponent<Animator>();
        // A turns it left at 120 degrees a second (the controls read the keys a frame before they move).
        EngineHost.PressKey(KeyCode.A);
        Frames(61);
        EngineHost.ReleaseKey(KeyCode.A);
        // 120° a second for one second of turning.
        Assert.Equal(120f, 玩家状态.Player.eulerAngles.z, 0);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        // With no charge yet, the cannon does not fire.
        Assert.False(anim.GetBool("攻击_火炮"));
        Frames(60 * 2);
        Key(KeyCode.Space);
        Assert.True(anim.GetBool("攻击_火炮"));
        // The shot costs 100.
        Assert.Equal(900, (int)玩家状态.能量);
        Frames(61);
        // A second later the attack flag is cleared.
        Assert.False(anim.GetBool("攻击_火炮"));
        Assert.Equal(0, EngineHost.ErrorCount);
    }
}
