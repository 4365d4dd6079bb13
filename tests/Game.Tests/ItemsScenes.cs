// What the item tests build as the engine would: the main menu with its in-game window (MenusScenes), the shop and
// weapon list in that window, the item prefabs the code loads (the box, passive items) and a mode scene (无尽模式)
// with the drop container, the item pools, the chest / swap-machine panels and the item bar under Canvas.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class ItemsScenes
{
    public static 商店系统 商店;
    public static Transform 商店列表, 武器行列表;
    public static Text 容量数, 刷新价格;
    public static Button 宝箱按钮, 抽奖按钮;
    public static Transform 被动道具组;
    public static 道具升级菜单 升级菜单;
    public static Button 合成;

    // Shop tiers by price: [0,1000) [1000,10000) [10000,30000) [30000,100000) [100000,∞).
    static readonly int[] 价格界 = { 0, 1000, 10000, 30000, 100000, 10000000 };

    // The menu, the window with the shop (tier odds `odds`), the prefabs; then 无尽模式 with `scene` built into it.
    // 材料: what the player brings (the first refill of energy above the start cap adds to it); 模式: the menu's mode
    // button (2 无尽模式, 3 防御模式 ...).
    public static void Run(float[] odds, System.Action scene = null, int 材料 = 100000, int 模式 = 2)
    {
        // A new process: the first vehicle, damage numbers on, no panel open (the game runs), no slot of the older
        // bar filled.
        加载机型.加载机型ID = 1;
        游戏设置.伤害显示 = true;
        UI管理.是否打开UI = false;
        玩家属性.道具组 = new 炮台属性类[4];
        MenusScenes.MainMenu(window: true);
        Prefabs();
        Transform 窗口 = MenusScenes.窗口.transform;
        EngineHost.Build(() => Shop(窗口, odds));
        EngineHost.RegisterScene(模式 + 1, MenusScenes.模式场景[模式 - 1], () =>
        {
            // What the player brings to the run (the anti-cheat check takes it as its start).
            玩家状态.材料 = 材料;
            Mode();
            if (scene != null) scene();
        });
        // The shop starts in the menu (its first refresh there); the player picks the mode a while later.
        EngineHost.RunFrames(70, 1f / 60f);
        MainMenuScene.模式按钮[模式].onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        EngineHost.RunFrames(2, 1f / 60f);
    }

    static void Prefabs()
    {
        EngineHost.RegisterPrefab("物体/道具箱", () =>
        {
            var box = new GameObject("道具箱");
            box.tag = "道具箱";
            box.layer = 12;
            box.AddComponent<Rigidbody>().drag = 5;
            var c = box.AddComponent<SphereCollider>();
            c.isTrigger = true;
            c.radius = 0.5f;
            foreach (var n in new[] { "sprite", "颜色背景" }) MainMenuScene.Row(box.transform, n, true).AddComponent<SpriteRenderer>();
            box.AddComponent<道具箱>();
            return box;
        });
        // The damage number (its animation's end event calls 结束).
        EngineHost.RegisterPrefab("UI/伤害显示", () =>
        {
            var n = new GameObject("伤害显示");
            EngineHost.SetField(n.AddComponent<伤害显示>(), "t", MainMenuScene.Ui<Text>(n.transform, "Text"));
            return n;
        });
        // Every passive item of 字典: its slot (icon and count) carrying its class (the plain base where no test
        // needs the item's own).
        var 类 = new Dictionary<string, System.Type>
        {
            { "推进器", typeof(道具_推进器) }, { "装甲板", typeof(道具_装甲板) }, { "武装", typeof(道具_武装) }, { "M", typeof(道具_M) }
        };
        foreach (配件类 e in 字典.道具.Values)
        {
            if (e.道具种类 != 道具种类.被动道具) continue;
            string name = e.Name;
            EngineHost.RegisterPrefab(e.地址, () =>
            {
                var item = MainMenuScene.Row(null, name, true, "道具", "数量");
                item.transform.Find("道具").gameObject.AddComponent<Image>();
                item.AddComponent(类.ContainsKey(name) ? 类[name] : typeof(被动道具));
                return item;
            });
        }
    }

    public static void Shop(Transform 窗口, float[] odds)
    {
        商店 = MainMenuScene.Ui<商店系统>(窗口, "商店");
        商店.gameObject.AddComponent<Animator>();
        var 等级 = new 道具等级划分[odds.Length];
        for (int i = 0; i < odds.Length; i++)
        {
            等级[i] = new 道具等级划分
            {
                等级名称 = "T" + i, 最低价格 = 价格界[i], 最高价格 = 价格界[i + 1], 当前刷新概率 = odds[i],
                物品组 = new List<int>(), 等级显示 = MainMenuScene.Ui<Image>(商店.transform, "等级" + i),
                概率显示 = MainMenuScene.Ui<Text>(商店.transform, "概率" + i)
            };
        }
        EngineHost.SetField(商店, "等级划分", 等级);
        商店列表 = MainMenuScene.Row(商店.transform, "列表", true).transform;
        var 行 = MainMenuScene.Row(商店列表, "行", false, "名称", "图标", "材料");
        行.AddComponent<Image>();
        行.transform.Find("材料").gameObject.AddComponent<Text>();
        EngineHost.SetField(商店, "列表", 商店列表);
        foreach (var n in new[] { "材料数", "容量数", "升级价格", "扩容价格", "刷新价格" })
            EngineHost.SetField(商店, n, MainMenuScene.Ui<Text>(商店.transform, n));
        容量数 = 商店.transform.Find("容量数").GetComponent<Text>();
        刷新价格 = 商店.transform.Find("刷新价格").GetComponent<Text>();

        // The weapon list the shop opens beside it (a row click sells in the shop).
        var 列表 = MainMenuScene.Ui<武器列表>(窗口, "武器列表");
        列表.gameObject.AddComponent<Animator>();
        武器行列表 = MainMenuScene.Row(列表.transform, "内容列表", true).transform;
        var 武器行 = MainMenuScene.Row(武器行列表, "行", false, "图标", "名称", "描述", "数量", "材料");
        武器行.transform.Find("材料").gameObject.AddComponent<Text>();
        武器行.AddComponent<Button>();
        EngineHost.SetField(列表, "内容列表", 武器行列表);
        EngineHost.SetField(列表, "丢弃窗口", MainMenuScene.Row(列表.transform, "丢弃窗口", false).transform);
        foreach (var n in new[] { "武器数量", "升级数量", "道具数量" })
            EngineHost.SetField(列表, n, MainMenuScene.Ui<Text>(列表.transform, n));

        // The upgrade menu: target slot, four material slots, the result's description and the combine button.
        升级菜单 = MainMenuScene.Ui<道具升级菜单>(窗口, "道具升级菜单");
        Transform t = 升级菜单.transform;
        升级菜单.gameObject.AddComponent<Animator>();
        var 目标槽 = MainMenuScene.Row(t, "目标槽", true, "图标");
        目标槽.AddComponent<Button>();
        var 材料槽 = MainMenuScene.Row(t, "材料槽", true);
        材料槽.AddComponent<Button>();
        for (int i = 0; i < 4; i++) MainMenuScene.Row(材料槽.transform, "槽", false, "Image");
        合成 = MainMenuScene.Ui<Button>(t, "合成");
        MainMenuScene.Row(合成.transform, "概率", true, "概率", "Text").transform.Find("概率").gameObject.AddComponent<Image>();
        foreach (var n in new[] { "目标槽", "材料槽" }) EngineHost.SetField(升级菜单, n, t.Find(n));
        EngineHost.SetField(升级菜单, "描述", MainMenuScene.Row(t, "描述", true, "图标", "名称", "描述").transform);
        EngineHost.SetField(升级菜单, "合成", 合成.transform);
    }

    static void Mode()
    {
        new GameObject("敌人组");
        new GameObject("掉落物");
        new GameObject("物品池").AddComponent<物品池>();
        new GameObject("验证系统").AddComponent<验证系统>();
        new GameObject("物品缓存").AddComponent<物品缓存>();
        // The older pick-up on the player: a click on a box fills the four-slot bar (下道具, a head and a name each).
        var 栏 = new GameObject("下道具");
        栏.AddComponent<下道具>();
        for (int i = 0; i < 4; i++) MainMenuScene.Row(栏.transform, "格子", true, "头像", "名称").transform.Find("头像").gameObject.AddComponent<Image>();
        EngineHost.SetField(玩家状态.Player.gameObject.AddComponent<玩家属性>(), "下道具", 栏.transform);
        玩家状态.Player.gameObject.AddComponent<拾取武器>();
        var ui = MainMenuScene.Row(new GameObject("Canvas").transform, "UI", true).transform;
        MainMenuScene.Row(MainMenuScene.Row(ui, "状态显示", true).transform, "伤害显示", true);
        var 界面 = MainMenuScene.Row(ui, "界面", true).transform;
        宝箱按钮 = MainMenuScene.Ui<Button>(界面, "宝箱信息UI");
        MainMenuScene.Ui<Text>(宝箱按钮.transform, "花费");
        MainMenuScene.Ui<Text>(宝箱按钮.transform, "描述");
        抽奖按钮 = MainMenuScene.Ui<Button>(界面, "抽奖机信息UI");
        MainMenuScene.Ui<Image>(抽奖按钮.transform, "需求");
        MainMenuScene.Ui<Image>(抽奖按钮.transform, "获得");
        MainMenuScene.Ui<Text>(抽奖按钮.transform, "描述");
        var 显示 = MainMenuScene.Row(界面, "道具显示", true).transform;
        被动道具组 = MainMenuScene.Row(显示, "被动道具", true).transform;
        MainMenuScene.Row(显示, "道具说明", true, "名称", "描述");
    }

    // A chest of a level (its settings from 字典.宝箱): a sprite and a trigger the chest switches on after 1 s.
    public static 宝箱 Chest(宝箱等级类型 类型, Vector3 at)
    {
        var chest = new GameObject("宝箱");
        chest.transform.position = at;
        chest.AddComponent<SpriteRenderer>();
        var c = chest.AddComponent<BoxCollider>();
        c.isTrigger = true;
        c.enabled = false;
        var s = chest.AddComponent<宝箱>();
        EngineHost.SetField(s, "类型", 类型);
        return s;
    }

    // A swap machine drawing its prize from `池`: the two picture renderers, its effect and a late trigger.
    public static 抽奖机 Machine(物品池类型 池, Vector3 at)
    {
        var m = new GameObject("抽奖机");
        m.transform.position = at;
        var c = m.AddComponent<BoxCollider>();
        c.isTrigger = true;
        c.enabled = false;
        var s = m.AddComponent<抽奖机>();
        EngineHost.SetField(s, "池", 池);
        EngineHost.SetField(s, "需求图片渲染器", MainMenuScene.Row(m.transform, "需求", true).AddComponent<SpriteRenderer>().transform);
        EngineHost.SetField(s, "获得图片渲染器", MainMenuScene.Row(m.transform, "获得", true).AddComponent<SpriteRenderer>());
        EngineHost.SetField(s, "特效", m.AddComponent<ParticleSystem>());
        return s;
    }
}
