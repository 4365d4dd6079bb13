// What the player tests build as the engine would: the main menu and the in-game window (MenusScenes) with the HUD a
// run uses (skill bar, status display), the controls in each mode scene, and a vehicle prefab whose model holds the vehicle's skill.
using System;
using UnityEngine;
using UnityEngine.UI;

static class PlayerScenes
{
    public static Transform 技能栏;
    public static Image 血量, 能量;
    public static Text 材料, 难度;

    // The vehicle prefab 物体/机型/<name>: a box collider, a rigidbody, "模型" with the skill T and its effect child
    // "技能特效" (inactive), and "攻击模块". `setup` sets the skill's serialized fields; `weapons` adds to 攻击模块.
    public static void Vehicle<T>(string name, Action<T> setup = null, Action<Transform> weapons = null) where T : 技能基础
    {
        EngineHost.RegisterPrefab("物体/机型/" + name, () =>
        {
            var v = new GameObject(name);
            v.AddComponent<BoxCollider>().size = new Vector3(2, 3, 1);
            v.AddComponent<Rigidbody>();
            var 模型 = MainMenuScene.Row(v.transform, "模型", true);
            var 特效 = MainMenuScene.Row(模型.transform, "技能特效", false);
            T skill = 模型.AddComponent<T>();
            foreach (string field in new[] { "技能特效" })
                if (skill.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null)
                    EngineHost.SetField(skill, field, 特效);
            if (setup != null) setup(skill);
            var 攻击模块 = MainMenuScene.Row(v.transform, "攻击模块", true);
            if (weapons != null) weapons(攻击模块.transform);
            return v;
        });
    }

    // The main menu with the in-game window, which holds the HUD: the skill bar (anchors "列表_PC", a button per
    // anchor) and the status display.
    // `安卓`: an Android build (skill anchors "列表_安卓", touch sticks).
    public static void MainMenu(bool 安卓 = false)
    {
        MenusScenes.MainMenu(window: true, run: true);
        游戏设置.伤害显示 = false; // damage numbers are the weapons area's (W4)
        游戏设置.平台 = 安卓 ? 发布平台.安卓 : 发布平台.PC;
        Transform 窗口 = MenusScenes.窗口.transform;
        if (安卓) Sticks(窗口);
        var 列表 = new GameObject("技能列表").AddComponent<技能列表>();
        列表.transform.SetParent(窗口);
        技能栏 = 列表.transform;
        var 锚点 = MainMenuScene.Row(技能栏, 安卓 ? "列表_安卓" : "列表_PC", true).transform;
        for (int i = 0; i < 3; i++) MainMenuScene.Row(锚点, "锚点" + i, true).transform.position = new Vector3(i, 0, 0);
        EngineHost.SetField(列表, "技能栏", 技能栏);
        EngineHost.SetField(列表, "技能按键样式", EngineHost.RegisterPrefab(null, SkillButton).transform);

        // Each mode scene holds the controls (操作 resets its static locks as a scene starts).
        for (int i = 0; i < MenusScenes.模式场景.Length; i++)
            EngineHost.RegisterScene(i + 2, MenusScenes.模式场景[i], () =>
            {
                new GameObject("敌人组");
                var 操作 = new GameObject("操作").AddComponent<操作>();
                EngineHost.SetField(操作, "显示帧数", MainMenuScene.Ui<Text>(操作.transform, "帧数"));
                var pc = new GameObject("操作_PC").AddComponent<操作_PC>();
                EngineHost.SetField(pc, "主摄像机", Camera.main.transform);
                // Where the weapon slots put their markers and labels.
                var 界面 = MainMenuScene.Row(MainMenuScene.Row(new GameObject("Canvas").transform, "UI", true).transform, "界面", true).transform;
                MainMenuScene.Row(界面, "武器槽显示", true);
                MainMenuScene.Row(界面, "已装载炮台名称", true);
            });

        var 显示 = MainMenuScene.Ui<玩家状态显示>(窗口, "玩家状态显示");
        血量 = Bar(显示.transform, "血量");
        能量 = Bar(显示.transform, "能量");
        MainMenuScene.Ui<Text>(能量.transform.parent, "能量生成");
        EngineHost.SetField(显示, "血量", 血量);
        EngineHost.SetField(显示, "能量", 能量);
        EngineHost.SetField(显示, "材料", 材料 = MainMenuScene.Ui<Text>(显示.transform, "材料"));
        EngineHost.SetField(显示, "难度", 难度 = MainMenuScene.Ui<Text>(显示.transform, "难度"));
        EngineHost.SetField(显示, "威胁", MainMenuScene.Ui<Image>(显示.transform, "威胁"));
        EngineHost.Frame(1f / 60f);
    }

    // Starts a run: the mode's button, the vehicle group's tab (its first vehicle), the start button clicked during a
    // frame; two more frames load it.
    public static void Run(int mode, int group)
    {
        MainMenuScene.模式按钮[mode].onClick.Invoke();
        MainMenuScene.机型菜单.transform.Find("机型组" + group).GetComponent<Button>().onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        EngineHost.RunFrames(2, 1f / 60f);
    }

    // The touch sticks: left at (200, 200), right at (1700, 200), 300 wide, a background per control mode.
    public static GameObject[] 摇杆背景;
    public static Transform 虚拟摇杆;

    static void Sticks(Transform 窗口)
    {
        var 安卓 = MainMenuScene.Ui<操作_安卓>(窗口, "操作_安卓");
        虚拟摇杆 = MainMenuScene.Row(安卓.transform, "虚拟摇杆", true).transform;
        foreach (string 名 in new[] { "左摇杆", "右摇杆" })
        {
            var 杆 = MainMenuScene.Ui<RectTransform>(虚拟摇杆, 名);
            杆.sizeDelta = new Vector2(300, 300);
            杆.position = new Vector3(名 == "左摇杆" ? 200 : 1700, 200, 0);
            EngineHost.SetField(安卓, 名, 杆.transform);
            EngineHost.SetField(安卓, 名 + "_杆", MainMenuScene.Row(杆.transform, "杆", true).transform);
        }
        var 模式 = (操作模式[])Enum.GetValues(typeof(操作模式));
        摇杆背景 = new GameObject[模式.Length];
        var 对应 = new 操作_安卓.载具操作模式[模式.Length];
        for (int i = 0; i < 模式.Length; i++)
            对应[i] = new 操作_安卓.载具操作模式 { 模式 = 模式[i], 摇杆背景 = 摇杆背景[i] = MainMenuScene.Row(虚拟摇杆, "背景" + 模式[i], true) };
        EngineHost.SetField(安卓, "虚拟摇杆", 虚拟摇杆);
        EngineHost.SetField(安卓, "操作模式对应背景", 对应);
        EngineHost.SetField(安卓, "非安卓模式下关闭", new GameObject[0]);
        EngineHost.SetField(安卓, "测试_触摸点数", MainMenuScene.Ui<Text>(安卓.transform, "触摸点数"));
        EngineHost.SetField(安卓, "测试_触摸坐标", MainMenuScene.Ui<Text>(安卓.transform, "触摸坐标"));
    }

    // A main weapon slot of 攻击模块 (auto-aim off) whose first turret is 字典's item `id` named `name`, loaded from
    // 物体/道具/炮台/<name>: a
    // 炮台基础 with the skill T (`setup` sets its fields). The slot's marker prefab "UI/武器槽显示" comes with it.
    public static void Slot<T>(Transform 攻击模块, int id, string name, Action<T> setup = null) where T : 技能基础
    {
        EngineHost.RegisterPrefab("UI/武器槽显示", () =>
        {
            var ui = MainMenuScene.Ui<武器槽UI显示>(null, "武器槽显示");
            MainMenuScene.Ui<Image>(ui.transform, "武器图标");
            EngineHost.SetField(ui, "攻击方向", MainMenuScene.Row(ui.transform, "攻击方向", false).transform);
            return ui.gameObject;
        });
        EngineHost.RegisterPrefab("物体/道具/炮台/" + name, () =>
        {
            var t = MainMenuScene.Ui<炮台基础>(null, "炮台");
            T skill = t.gameObject.AddComponent<T>();
            if (setup != null) setup(skill);
            return t.gameObject;
        });
        var s = MainMenuScene.Ui<武器槽>(攻击模块, "武器槽");
        s.类型 = 武器槽类型.主武器;
        s.初始炮台ID = id;
        s.部位 = 配件部位.攻击A;
        s.gameObject.AddComponent<自动寻敌>().enabled = false;
        var 名称 = MainMenuScene.Row(null, "名称显示样式", true, "芯片");
        MainMenuScene.Ui<Text>(名称.transform, "名称显示");
        EngineHost.SetField(s, "名称显示样式", 名称.transform);
    }

    public static 技能按钮 Button(int slot) { return 技能列表.技能按键[slot].GetComponent<技能按钮>(); }

    static Image Bar(Transform parent, string name)
    {
        var bar = MainMenuScene.Row(parent, name, true, "Text");
        return MainMenuScene.Ui<Image>(bar.transform, "进度");
    }

    // The skill button prefab: icon, cooldown fill and time, key, charges, charge fill and background, the sustained
    // mark, the cost and the button.
    public static GameObject SkillButton()
    {
        var b = new GameObject("技能按钮");
        var s = b.AddComponent<技能按钮>();
        foreach (string 名 in new[] { "image显示技能图片", "image冷却图片", "image充能进度" })
            EngineHost.SetField(s, 名, MainMenuScene.Ui<Image>(b.transform, 名));
        foreach (string 名 in new[] { "text冷却时间显示", "text按键显示", "text充能层数", "消耗" })
            EngineHost.SetField(s, 名, MainMenuScene.Ui<Text>(b.transform, 名));
        EngineHost.SetField(s, "充能背景", MainMenuScene.Row(b.transform, "充能背景", true));
        EngineHost.SetField(s, "持续显示", MainMenuScene.Row(b.transform, "持续显示", true).transform);
        EngineHost.SetField(s, "按钮", b.AddComponent<Button>());
        return b;
    }
}
