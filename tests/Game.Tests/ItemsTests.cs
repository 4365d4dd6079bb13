// Jobs I1-I6: drops and boxes, passive items, the shop, chests and the swap machine, the item pools, run in a
// 无尽模式 run started from the main menu (ItemsScenes) on the stand-in.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemsTests : EngineTest
{
    // Shop odds per tier (see ItemsScenes): the usual spread, and all on [30000,100000).
    static readonly float[] 常用 = { 0.5f, 0.3f, 0.1f, 0.1f, 0f };
    static readonly float[] 只有T3 = { 0f, 0f, 0f, 1f, 0f };

    // A scene object that drops these items when it starts (物品掉落, 激活时触发), beside the player.
    internal static System.Action Drop(params int[] ids)
    {
        return () =>
        {
            var d = new GameObject("掉落点");
            d.transform.position = new Vector3(6, 0, 0);
            var s = d.AddComponent<物品掉落>();
            EngineHost.SetField(s, "掉落方式", System.Enum.ToObject(typeof(物品掉落).GetNestedType("掉落方式类型", BindingFlags.NonPublic), 1));
            EngineHost.SetField(s, "掉落内容", new 掉落物品参数[0]);
            var extra = new List<额外掉落参数>();
            foreach (int id in ids) extra.Add(new 额外掉落参数 { 物品ID = id, 数量 = 1, 掉落概率 = 1 });
            EngineHost.SetField(s, "额外掉落", extra.ToArray());
        };
    }

    static int Boxes() { return GameObject.Find("掉落物").transform.childCount; }

    static int Count(int id)
    {
        if (玩家状态.玩家道具.ContainsKey(id)) return 玩家状态.玩家道具[id];
        return 玩家状态.玩家武器.ContainsKey(id) ? (int)玩家状态.玩家武器[id] : 0;
    }

    // How many items the player holds priced at `min` or more.
    static int Held(int min)
    {
        int n = 0;
        foreach (var e in 玩家状态.玩家道具) if (字典.道具[e.Key].所需材料数 >= min) n += e.Value;
        foreach (var e in 玩家状态.玩家武器) if (字典.道具[e.Key].所需材料数 >= min) n += e.Value;
        return n;
    }

    // A hit the player takes (as an enemy's attack hands it to 玩家状态).
    static void Hit() { 玩家状态.生命变化(new 伤害参数类(1, 伤害参数类型.物理伤害, null, null, 玩家状态.Player, 阵营.敌人)); }

    internal static bool 验证通过()
    {
        return (bool)typeof(验证系统).GetField("验证", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    [Fact]
    public void I1_DroppedBoxesFlyToThePlayerAfterTheirDelayAndAreCounted()
    {
        ItemsScenes.Run(常用, Drop(10001, 10001, 1, 1, 1, 1, 1, 1));
        Assert.Equal(8, Boxes());
        Frames(60);
        Assert.Equal(8, Boxes());
        Assert.Empty(玩家状态.玩家道具);

        Frames(180);
        Assert.Equal(0, Boxes());
        Assert.Equal(2, Count(10001));
        Transform slot = ItemsScenes.被动道具组.Find("推进器");
        Assert.Equal("2", slot.Find("数量").GetComponent<Text>().text);
        // Six turrets: the sixth box finds five held and merges them into one of the next level.
        Assert.Equal(0, Count(1));
        Assert.Equal(1, Count(2));
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I2_StatItemsRaiseStatsOnRefreshAndEventItemsReactToHits()
    {
        ItemsScenes.Run(常用, Drop(10001, 10214));
        Frames(240);
        Assert.Equal(8f * 1.02f, (float)玩家状态.移动速度, 3);
        Assert.Equal(0f, (float)玩家状态.伤害免疫, 3);

        // Five hits close together: 道具_M gets each 事件_受伤类 and gives 1% immunity on the next refresh.
        for (int i = 0; i < 5; i++) Hit();
        Frames(130);
        Assert.Equal(0.01f, (float)玩家状态.伤害免疫, 3);
        // Five seconds without a hit clear the points.
        Frames(360);
        Assert.Equal(0f, (float)玩家状态.伤害免疫, 3);

        // The pointer on a slot shows its name and description in the shared tooltip; leaving hides it.
        Transform slot = ItemsScenes.被动道具组.Find("推进器"), tip = ItemsScenes.被动道具组.parent.Find("道具说明");
        slot.GetComponent<道具基础>().OnPointerEnter(new UnityEngine.EventSystems.PointerEventData(null));
        Assert.Equal(slot.position, tip.position);
        Assert.Equal("推进器", tip.Find("名称").GetComponent<Text>().text);
        Assert.Contains(">2%<", tip.Find("描述").GetComponent<Text>().text);
        slot.GetComponent<道具基础>().OnPointerExit(null);
        Assert.Equal(Vector3.one * 2000, tip.position);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I3_TheShopRefreshesByTierOddsBuysAndSells()
    {
        ItemsScenes.Run(只有T3);
        Frames(70);
        商店系统 shop = ItemsScenes.商店;
        Transform rows = ItemsScenes.商店列表;
        // The run's first refresh is free and fills the three slots from the only tier with odds.
        int m0 = 玩家状态.材料;
        Assert.Equal("1000", ItemsScenes.刷新价格.text);
        Assert.Equal("3/3", ItemsScenes.容量数.text);
        for (int i = 0; i < 3; i++)
        {
            int 价格 = 字典.道具[int.Parse(rows.GetChild(i).name)].所需材料数;
            Assert.InRange(价格, 30000, 99999);
        }

        shop.打开UI();
        int id = int.Parse(rows.GetChild(0).name);
        int price = 字典.道具[id].所需材料数;
        shop.按钮_购买(rows.GetChild(0));
        Assert.Equal(m0 - price, (int)玩家状态.材料);
        Assert.Equal(1, Count(id));
        Assert.Equal("2/3", ItemsScenes.容量数.text);

        // Selling: the item's row in the weapon list beside the shop refunds its price.
        武器列表.脚本.物品按钮(ItemsScenes.武器行列表.Find(id.ToString()));
        Assert.Equal(m0, (int)玩家状态.材料);
        Assert.Equal(0, Count(id));

        // An upgrade: T0-T2 rise to the 10% floor from T3, which keeps the 1% share, as no tier above it has odds.
        shop.按钮_升级();
        float[] 升级后 = { 10f, 10f, 10f, 70f, 0f };
        for (int i = 0; i < 5; i++)
            Assert.InRange(float.Parse(shop.transform.Find("概率" + i).GetComponent<Text>().text.TrimEnd('%')), 升级后[i] - 0.15f, 升级后[i] + 0.15f);
        Assert.True(验证通过());
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I3_RefreshUpgradeAndExpandCostMaterialsAndRaiseTheirPrices()
    {
        ItemsScenes.Run(常用, null, 1500);
        Frames(120);
        商店系统 shop = ItemsScenes.商店;
        Assert.Equal(2500, (int)玩家状态.材料);
        shop.按钮_扩容();
        shop.按钮_刷新();
        Assert.Equal(500, (int)玩家状态.材料);
        Assert.Equal("2000", ItemsScenes.刷新价格.text);
        Assert.EndsWith("/4", ItemsScenes.容量数.text);
        // Too few materials: nothing changes.
        shop.按钮_升级();
        shop.按钮_刷新();
        Assert.Equal(500, (int)玩家状态.材料);

        // An upgrade moves 1% from the lowest tier to the higher ones in proportion.
        玩家状态.材料变化(1000);
        shop.按钮_升级();
        Assert.Equal(500, (int)玩家状态.材料);
        float[] expected = { 49f, 30.6f, 10.2f, 10.2f, 0f };
        for (int i = 0; i < 5; i++)
        {
            float shown = float.Parse(shop.transform.Find("概率" + i).GetComponent<Text>().text.TrimEnd('%'));
            Assert.InRange(shown, expected[i] - 0.15f, expected[i] + 0.15f);
        }
        Assert.True(验证通过());
    }

    [Fact]
    public void I4_TheUpgradeMenuCombinesATargetWithEnoughMaterials()
    {
        ItemsScenes.Run(常用, Drop(2, 12, 11, 21, 3, 3, 3, 3, 3, 131));
        游戏设置.连接状态 = true; // online: 验证系统 mirrors each turret change
        Frames(240);
        Assert.Equal(5, Count(3));
        道具升级菜单 menu = ItemsScenes.升级菜单;
        Transform rows = ItemsScenes.武器行列表;
        Text 进度 = ItemsScenes.合成.transform.Find("概率/Text").GetComponent<Text>();
        menu.打开UI();
        // The weapon list offers what can be upgraded (the level-1 shield 131 too); a row's click picks the target
        // (2 → 3, 3600).
        Assert.True(rows.Find("131").gameObject.activeSelf);
        武器列表.脚本.物品按钮(rows.Find("2"));
        武器列表.脚本.物品按钮(rows.Find("12"));
        武器列表.脚本.物品按钮(rows.Find("11"));
        Assert.Equal("3500 / 3600", 进度.text);
        Assert.False(ItemsScenes.合成.interactable);
        武器列表.脚本.物品按钮(rows.Find("21"));
        Assert.Equal("升级", 进度.text);
        Assert.True(ItemsScenes.合成.interactable);

        // The sixth 3 merges into a 4, and the anti-cheat mirror follows the merge.
        menu.按钮_合成();
        Assert.Equal(1, Count(4));
        foreach (int id in new[] { 2, 12, 11, 21, 3 }) Assert.Equal(0, Count(id));
        Assert.True(验证通过());
        Assert.Equal("不可用", 进度.text);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I6_AClickOnBoxesFillsTheFourSlotsAndMergesThreeIntoTheNextLevel()
    {
        ItemsScenes.Run(常用, Drop(1, 1, 1, 11));
        Frames(20);
        for (int k = 0; k < 8 && Boxes() > 0; k++)
        {
            EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(GameObject.Find("掉落物").transform.GetChild(0).position));
            EngineHost.PressKey(KeyCode.Mouse0);
            Frames(1);
            EngineHost.ReleaseKey(KeyCode.Mouse0);
            Frames(1);
        }
        Assert.Equal(0, Boxes());
        // Three of 1 (level 1) make one of 2 at level 2, shown in the bar; 11 keeps a slot of its own.
        int 二 = System.Array.FindIndex(玩家属性.道具组, s => s != null && s.ID == 2);
        Assert.Equal(2, 玩家属性.道具组[二].等级);
        Assert.Contains(玩家属性.道具组, s => s != null && s.ID == 11);
        Assert.DoesNotContain(玩家属性.道具组, s => s != null && s.ID == 1);
        Transform 栏 = GameObject.Find("下道具").transform;
        Assert.Equal("轨道炮Lv2", 栏.GetChild(二).Find("名称").GetComponent<Text>().text);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I5_AChestPaidWithMaterialsDropsItsPoolsItems()
    {
        宝箱 chest = null;
        ItemsScenes.Run(常用, () => chest = ItemsScenes.Chest(宝箱等级类型.低级, new Vector3(1, 0, 0)), 250000);
        Frames(70);
        int cost = int.Parse(ItemsScenes.宝箱按钮.transform.Find("花费").GetComponent<Text>().text);
        Assert.InRange(cost, 720, 879);
        int m0 = 玩家状态.材料;
        ItemsScenes.宝箱按钮.onClick.Invoke();
        Assert.Equal(m0 - cost, (int)玩家状态.材料);
        Assert.Equal(2, Boxes());
        Frames(240);
        Assert.False(chest);
        int got = 0;
        foreach (int id in new[] { 1, 2, 11, 21 }) got += Count(id);
        Assert.Equal(2, got);

        // A legendary chest in its place opens by the same button and drops from the top pools (武器_高级 = T2, 最高级 = T4).
        chest = ItemsScenes.Chest(宝箱等级类型.传说, new Vector3(1, 0, 0));
        Frames(70);
        ItemsScenes.宝箱按钮.onClick.Invoke();
        Frames(240);
        Assert.False(chest);
        Assert.Equal(2, Held(10000));
        Assert.Equal(1, Held(100000));

        // The anti-cheat check agrees with the payment at the next honest change.
        ItemsScenes.商店.按钮_刷新();
        Assert.True(验证通过());
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I5_TheSwapMachineTakesAnOwnedItemAndDropsAPrize()
    {
        ItemsScenes.Run(常用, () =>
        {
            Drop(10214)();
            EngineHost.SetField(ItemsScenes.Machine(物品池类型.低级, new Vector3(1, 0, 0)), "使用次数区间", new Vector2Int(1, 2));
        });
        Frames(200);
        Assert.Equal(1, Count(10214));
        ItemsScenes.抽奖按钮.onClick.Invoke();
        Assert.Equal(0, Count(10214));
        Frames(60);
        Assert.Null(ItemsScenes.被动道具组.Find("M"));

        Frames(400);
        Assert.Equal(1, Count(10001) + Count(10002) + Count(10004));

        // Its one use done, it is gone; at the next machine in its place the same button takes the prize.
        Assert.Null(GameObject.Find("抽奖机"));
        ItemsScenes.Machine(物品池类型.低级, new Vector3(1, 0, 0));
        Frames(70);
        ItemsScenes.抽奖按钮.onClick.Invoke();
        Assert.Equal(0, Count(10001) + Count(10002) + Count(10004));
        Assert.True(验证通过());
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I6_DamageNumbersComeFromTheObjectPoolAndGoBackToIt()
    {
        ItemsScenes.Run(常用);
        Transform par = GameObject.Find("Canvas").transform.Find("UI/状态显示/伤害显示");
        Hit();
        Frames(1);
        Assert.Equal(1, par.childCount);
        Transform n = par.GetChild(0);
        Assert.NotEqual("", n.Find("Text").GetComponent<Text>().text);
        // Its rise (1 s) ends: back to the pool, and the next hit takes it again.
        Frames(90);
        Assert.False(n.gameObject.activeSelf);
        Hit();
        Frames(1);
        Assert.Equal(1, par.childCount);
        Assert.True(n.gameObject.activeSelf);
        // While it shows, another hit makes a new one.
        Hit();
        Frames(1);
        Assert.Equal(2, par.childCount);
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    [Fact]
    public void I6_ThePoolsCopyTheShopTiersOnceEach()
    {
        ItemsScenes.Run(常用);
        Frames(70);
        道具等级划分[] tiers = 商店系统.道具等级划分;
        // The run start reset the shop again: each tier holds its items once, and 10219 is left out.
        foreach (var tier in tiers)
        {
            Assert.Equal(new HashSet<int>(tier.物品组).Count, tier.物品组.Count);
            Assert.DoesNotContain(10219, tier.物品组);
        }
        Assert.Contains(10002, tiers[1].物品组);

        var 池 = 物品池.池;
        Assert.Same(tiers[3].物品组, 池[物品池类型.高级]);
        Assert.Same(tiers[4].物品组, 池[物品池类型.最高级]);
        Assert.Equal(new[] { 10001, 10002, 10004 }, 池[物品池类型.低级]);
        // Chest pools gather tiers 0-3, the chip pool tiers 2-4.
        foreach (int id in new[] { 1, 10002, 10001, 10214 }) Assert.Contains(id, 池[物品池类型.宝箱_道具]);
        Assert.DoesNotContain(10501, 池[物品池类型.宝箱_武器]);
        Assert.Contains(10501, 池[物品池类型.芯片]);
        Assert.DoesNotContain(1, 池[物品池类型.芯片]);
    }
}
