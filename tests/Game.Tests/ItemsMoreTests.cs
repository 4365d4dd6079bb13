// Audit of I1-I6: the parts the earlier item tests (ItemsTests, ItemsOrbsTests) did not run, in a run started from
// the main menu (ItemsScenes).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemsMoreTests : EngineTest
{
    static readonly float[] 常用 = { 0.5f, 0.3f, 0.1f, 0.1f, 0f };

    static int Boxes() { return GameObject.Find("掉落物").transform.childCount; }

    static void Key()
    {
        EngineHost.PressKey(KeyCode.F);
        Frames(1);
        EngineHost.ReleaseKey(KeyCode.F);
        Frames(1);
    }

    // Item `id`'s prefab (its slot) carrying the item class T.
    static void Item<T>(int id) where T : 被动道具
    {
        EngineHost.RegisterPrefab(字典.道具[id].地址, () =>
        {
            var item = MainMenuScene.Row(null, 字典.道具[id].Name, true, "道具", "数量");
            item.transform.Find("道具").gameObject.AddComponent<Image>();
            item.AddComponent<T>();
            return item;
        });
    }

    // I1/I2 pick-up and heal events. 字典 lists no item of 道具_零件 or 道具_物质反应器 and the item prefabs are not in
    // the project, so two listed items' slots carry them here. Two 零件: a box picked up heals 6% of the max health;
    // the reactor cuts healing to 10% (its stat part) and gives each heal as energy.
    [Fact]
    public void I2_APickUpHealsThrough零件AndTheHealGivesEnergyThrough物质反应器()
    {
        ItemsScenes.Run(常用, ItemsTests.Drop(10612, 10612, 10611));
        Item<道具_零件>(10612);
        Item<道具_物质反应器>(10611);
        Frames(240);
        Assert.Equal(2, (int)玩家状态.玩家道具[10612]);
        Assert.Equal(0.1f, (float)玩家状态.生命回复率, 3);

        玩家状态.生命 = 100;
        EngineHost.Build(() => ItemsTests.Drop(10001)());
        int 前 = 0;
        for (int i = 0; i < 600 && !玩家状态.玩家道具.ContainsKey(10001); i++) { 前 = 玩家状态.能量; Frames(1); }
        int 回复 = (int)(0.1f * ((int)玩家状态.最大生命 * 6 / 100));
        Assert.True(回复 > 0);
        Assert.Equal(100 + 回复, (int)玩家状态.生命);
        // The ship's own refill may land on that frame too.
        int 得 = 玩家状态.能量 - 前;
        Assert.True(得 == 回复 || 得 == 回复 + 玩家状态.能量生成, "energy +" + 得);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // I6 武器箱: the trial list (左道具) shows the items; buying one drops its crate (a 道具箱 holding a turret), which
    // flies in and, touching a 武器槽 trigger on the player, puts its turret there (aiming on) in place of the old one.
    [Fact]
    public void I6_ACrateBoughtInTheTrialListPutsItsTurretIntoTheSlotItTouches()
    {
        Transform crate = EngineHost.RegisterPrefab(null, () =>
        {
            var box = new GameObject("武器箱");
            box.AddComponent<Rigidbody>().drag = 5;
            box.AddComponent<SphereCollider>().isTrigger = true;
            MainMenuScene.Row(box.transform, "炮台", true).AddComponent<自动寻敌>().enabled = false;
            foreach (var n in new[] { "sprite", "颜色背景" }) MainMenuScene.Row(box.transform, n, true).AddComponent<SpriteRenderer>();
            box.AddComponent<道具箱>();
            box.AddComponent<武器箱>();
            return box;
        }).transform;
        左道具 list = null;
        Transform slot = null, old = null;
        ItemsScenes.Run(常用, () =>
        {
            list = MainMenuScene.Ui<左道具>(null, "左道具");
            var row = MainMenuScene.Row(list.transform, "行", true, "名称", "描述", "价格");
            MainMenuScene.Ui<Image>(row.transform, "头像");
            foreach (var n in new[] { "名称", "描述", "价格" }) row.transform.Find(n).gameObject.AddComponent<Text>();
            EngineHost.SetField(list, "武器箱", crate);
            slot = MainMenuScene.Row(玩家状态.Player, "槽", true).transform;
            slot.tag = "武器槽";
            var c = slot.gameObject.AddComponent<SphereCollider>();
            c.isTrigger = true;
            c.radius = 4f;
            old = MainMenuScene.Row(slot, "旧炮台", true).transform;
        });
        Assert.Equal("轨道炮Lv1", list.transform.Find("1/名称").GetComponent<Text>().text);
        Assert.Equal("5000", list.transform.Find("10002/价格").GetComponent<Text>().text);

        // The crate lands at a drawn spot around the player: here (-4,-4), off the slot.
        EngineHost.SeedRandom(1);
        list.购买配件(list.transform.Find("1"));
        Assert.Equal(1, Boxes());
        Frames(240);
        Assert.Equal(0, Boxes());
        Assert.True(old == null);
        Assert.Equal(1, slot.childCount);
        Assert.True(slot.Find("炮台").GetComponent<自动寻敌>().enabled);
        Assert.False(玩家状态.玩家武器.ContainsKey(1));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // I5 by the interact key (F): at a chest with too few materials it does nothing; the swap machine beside it takes
    // the owned item. With enough, it opens the chest (paid, two boxes); with the machine's prize three items come in.
    [Fact]
    public void I5_TheInteractKeyOpensTheChestOnceMaterialsSufficeAndSwapsAtTheMachine()
    {
        宝箱 chest = null;
        ItemsScenes.Run(常用, () =>
        {
            ItemsTests.Drop(10214)();
            chest = ItemsScenes.Chest(宝箱等级类型.普通, new Vector3(1, 0, 0));
            ItemsScenes.Machine(物品池类型.低级, new Vector3(-1, 0, 0));
        }, 0);
        Frames(200);
        Assert.Equal(1000, (int)玩家状态.材料);
        Assert.True(玩家状态.玩家道具.ContainsKey(10214));
        Key();
        Assert.True(chest);
        Assert.Equal(1000, (int)玩家状态.材料);
        Assert.Equal(0, Boxes());
        Assert.False(玩家状态.玩家道具.ContainsKey(10214));

        玩家状态.材料变化(2000);
        int cost = int.Parse(ItemsScenes.宝箱按钮.transform.Find("花费").GetComponent<Text>().text);
        Assert.InRange(cost, 1800, 2199);
        Key();
        Assert.Equal(3000 - cost, (int)玩家状态.材料);
        Assert.Equal(2, Boxes());
        Frames(400);
        Assert.False(chest);
        int got = 0;
        foreach (var n in 玩家状态.玩家道具.Values) got += n;
        foreach (var n in 玩家状态.玩家武器.Values) got += n;
        Assert.Equal(3, got);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    // I1 in 防御模式 a box flies in only within 6 of the player: one dropped at 2 comes, one at 6 stays where it fell.
    [Fact]
    public void I1_InDefenceModeOnlyABoxNearThePlayerFliesIn()
    {
        ItemsScenes.Run(常用, () =>
        {
            ItemsTests.Drop(10001)();
            GameObject.Find("掉落点").transform.position = new Vector3(2, 0, 0);
            ItemsTests.Drop(10002)();
        }, 模式: 3);
        Frames(240);
        Assert.Equal(1, Boxes());
        Assert.True(玩家状态.玩家道具.ContainsKey(10001));
        Assert.False(玩家状态.玩家道具.ContainsKey(10002));
        Assert.Equal(0, EngineHost.ErrorCount);
    }
}
