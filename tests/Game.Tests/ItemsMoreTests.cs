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

    // I3 in 防御模式 the shop pins 固定炮台 and 零件回收机 to its first two slots, also when its odds (all 0) draw nothing.
    [Fact]
    public void I3_InDefenceModeTheShopPinsItsTwoItemsWhenTheOddsDrawNone()
    {
        ItemsScenes.Run(new float[5], 模式: 3);
        Frames(70);
        Assert.Equal("2/3", ItemsScenes.容量数.text);
        Assert.Equal("10611", ItemsScenes.商店列表.GetChild(0).name);
        Assert.Equal("10612", ItemsScenes.商店列表.GetChild(1).name);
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
