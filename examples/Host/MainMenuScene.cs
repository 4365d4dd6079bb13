// Scenes 0 (LoginStart and the kept objects) and 1 (the main menu): the objects a scene file would hold, with the
// scripts the game expects there and the plainest UI objects for the fields those scripts read; buttons call what the
// scene's buttons call. Compiled into examples/Host and tests/Game.Tests.
using System;
using System.Collections.Generic;
using cn.bmob.api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class MainMenuScene
{
    // What a test clicks or reads.
    public static 游戏模式选择菜单 模式菜单;
    public static 选择机型皮肤 机型菜单;
    public static Button[] 模式按钮;
    public static Button 开始按钮, 退出按钮;
    public static 游戏设置 设置;

    // The build list: scene 0 holds LoginStart, the game's first scene, which loads scene 1.
    public static void Register()
    {
        EngineHost.RegisterScene(0, "LoginStart", Login);
        EngineHost.RegisterScene(1, "主菜单", Build);
    }

    // Scene 0, loaded once: LoginStart and the objects kept across loads, so back to the menu makes no copies.
    public static void Login()
    {
        new GameObject("LoginStart").AddComponent<客户端.LoginStart>();

        // The game's systems, kept across loads by 加载系统不销毁物体 (Awake order: settings, dictionary, achievements).
        var 系统 = new GameObject("游戏系统");
        设置 = 系统.AddComponent<游戏设置>();
        系统.AddComponent<字典>();
        系统.AddComponent<生物列表>();
        var 成就 = 系统.AddComponent<成就系统>();
        EngineHost.SetField(成就, "样板", Row(系统.transform, "成就样板", false, "Text", "图标").transform);
        EngineHost.SetField(成就, "列表", Row(系统.transform, "成就列表", true).transform);
        var 成就定义 = new List<成就类>();
        foreach (成就类.成就名称类型 名 in Enum.GetValues(typeof(成就类.成就名称类型)))
            成就定义.Add(new 成就类 { 成就名称 = 名, 描述 = 名.ToString(), 图标 = Resources.Load<Sprite>("Texture/UI/成就/" + (int)名) });
        EngineHost.SetField(成就, "成就定义列表", 成就定义);

        // Dialogs and system messages (in the menu and in a run).
        var 确认 = Dialog<确认面板>("确认面板");
        var 输入 = Dialog<输入消息面板>("输入消息面板");
        输入.inputField = Ui<InputField>(输入.transform, "InputField");
        var 消息 = new GameObject("系统消息面板").AddComponent<系统消息面板>();
        EngineHost.SetField(消息, "样板", Row(消息.transform, "消息样板", false, "Text").transform);
        EngineHost.SetField(消息, "列表", Row(消息.transform, "列表", true).transform);

        // The persistent player root (the chosen vehicle is loaded into it) and the camera that follows it.
        var 玩家 = new GameObject("加载机型");
        玩家.tag = "Player";
        玩家.AddComponent<Rigidbody>();
        玩家.AddComponent<加载机型>();
        玩家.AddComponent<玩家状态>();
        玩家.AddComponent(typeof(玩家状态).Assembly.GetType("客户端.多人游戏控制模块"));
        var 摄像机 = new GameObject("摄像机").AddComponent<摄像机>();
        var 镜头 = new GameObject("Main Camera");
        镜头.tag = "MainCamera";
        镜头.transform.SetParent(Row(摄像机.transform, "摄像机抖动层", true).transform);
        EngineHost.SetField(摄像机, "camera_cam", 镜头.AddComponent<Camera>());

        new GameObject("加载系统不销毁物体").AddComponent<加载系统不销毁物体>().不销毁物体 =
            new[] { 系统, 确认.gameObject, 输入.gameObject, 消息.gameObject, 玩家, 摄像机.gameObject };
    }

    // Scene 1, the main menu.
    public static void Build()
    {
        // Networking: the client connection, LAN discovery (after the client, which it hands the found IP).
        var 网络 = new GameObject("NetManager");
        网络.AddComponent<客户端.NetManager>();
        new GameObject("局域网广播").AddComponent<局域网广播>();

        // The online check and the notice window, against the cloud back end.
        var bmob = new GameObject("Bmob").AddComponent<BmobUnity>();
        var 在线 = new GameObject("连接服务器初始化").AddComponent<连接服务器初始化>();
        EngineHost.SetField(在线, "Bmob", bmob);
        var 提醒 = new GameObject("离线提醒窗口").AddComponent<离线提醒窗口>();
        EngineHost.SetField(提醒, "Bmob", bmob);
        EngineHost.SetField(提醒, "排行榜", Ui<Button>(提醒.transform, "排行榜"));
        Ui<Button>(提醒.transform, "重新连接").onClick.AddListener(提醒.按钮_重新连接);
        foreach (string 名 in new[] { "公告", "错误代码" })
            EngineHost.SetField(提醒, 名, Ui<Text>(提醒.transform, 名));
        // The reconnect box and the update prompt stand beside the window, which hides itself once online.
        var 重连 = Row(提醒.transform.parent, "重连窗口", false).transform;
        var 更新 = Row(提醒.transform.parent, "更新窗口", false).transform;
        EngineHost.SetField(提醒, "重连窗口", 重连);
        EngineHost.SetField(提醒, "更新窗口", 更新);
        EngineHost.SetField(提醒, "连接状态", Ui<Text>(重连, "连接状态"));
        var 状态 = Ui<Button>(重连, "状态");
        状态.onClick.AddListener(() => 重连.gameObject.SetActive(false));
        EngineHost.SetField(提醒, "状态", 状态);
        EngineHost.SetField(提醒, "当前版本", Ui<Text>(更新, "当前版本"));
        EngineHost.SetField(提醒, "最新版本", Ui<Text>(更新, "最新版本"));

        退出按钮 = Ui<Button>(null, "退出游戏");
        退出按钮.onClick.AddListener(游戏设置.退出游戏);

        // The mode menu: a button per mode (1..6), LAN host / join and the dedicated server's room buttons.
        模式菜单 = new GameObject("游戏模式选择菜单").AddComponent<游戏模式选择菜单>();
        EngineHost.SetField(模式菜单, "anim", 模式菜单.gameObject.AddComponent<Animator>());
        模式菜单.载具选择返回 = new 面板事件 { 事件 = new UnityEvent() };
        var 加入 = Ui<Button>(模式菜单.transform, "加入游戏");
        Row(Row(加入.transform, "描述", true).transform, "Text", true).AddComponent<Text>();
        加入.interactable = false;
        加入.onClick.AddListener(模式菜单.按钮_加入房间);
        EngineHost.SetField(模式菜单, "模式选择_加入游戏", 加入);
        EngineHost.SetField(模式菜单, "模式选择_加入游戏_画布", 加入.gameObject.AddComponent<CanvasGroup>());
        Ui<Button>(模式菜单.transform, "创建主机").onClick.AddListener(模式菜单.按钮_创建主机);
        Ui<Button>(模式菜单.transform, "服务器_创建房间").onClick.AddListener(模式菜单.按钮_服务器_创建房间);
        Ui<Button>(模式菜单.transform, "服务器_加入游戏").onClick.AddListener(模式菜单.按钮_服务器_加入游戏);

        // The vehicle picker: vehicle rows, stat bars, the skill and the weapon-slot rows.
        机型菜单 = new GameObject("选择机型皮肤").AddComponent<选择机型皮肤>();
        Transform 机型 = 机型菜单.transform;
        EngineHost.SetField(机型菜单, "anim", 机型菜单.gameObject.AddComponent<Animator>());
        EngineHost.SetField(机型菜单, "武器槽数据", new List<武器图标数据>());
        var 列表 = Row(机型, "列表", true).transform;
        var 行 = Row(列表, "1", true, "Image", "锁定", "选中显示");
        Row(Row(行.transform, "名称", true).transform, "Text", true).AddComponent<Text>();
        行.AddComponent<Button>();
        EngineHost.SetField(机型菜单, "列表", 列表);
        foreach (string 名 in new[] { "生命", "能量", "能量生成", "移速", "攻击" })
            EngineHost.SetField(机型菜单, 名, Row(机型, 名, true, "进度", "Text").transform);
        EngineHost.SetField(机型菜单, "技能", Row(机型, "技能", true, "图标", "描述").transform);
        var 炮台列表 = Row(机型, "炮台列表", true).transform;
        Row(炮台列表, "炮台", false, "图标", "名称", "数量", "自瞄");
        EngineHost.SetField(机型菜单, "炮台列表", 炮台列表);
        EngineHost.SetField(机型菜单, "名称", Ui<Text>(机型, "名称"));
        EngineHost.SetField(机型菜单, "描述", Ui<Text>(机型, "描述"));
        EngineHost.SetField(机型菜单, "图标", Ui<Image>(机型, "图标"));
        // The vehicle groups: a tab per hundred (the picker lists the IDs from the tab's on).
        foreach (int 组 in new[] { 1, 101, 201, 301, 401, 501, 601 })
            Ui<Button>(机型, "机型组" + 组).onClick.AddListener(() => 机型菜单.打开UI(组));
        开始按钮 = Ui<Button>(机型, "开始游戏");
        开始按钮.onClick.AddListener(机型菜单.开始游戏);
        模式按钮 = new Button[7];
        for (int i = 1; i <= 6; i++)
        {
            int 模式 = i;
            模式按钮[i] = Ui<Button>(模式菜单.transform, "模式" + i);
            模式按钮[i].onClick.AddListener(() => 模式菜单.按钮_选择模式(模式));
            模式按钮[i].onClick.AddListener(() => 机型菜单.打开UI(1));
        }
    }

    // An object named `name` under `parent`, with a child per name in `children`.
    public static GameObject Row(Transform parent, string name, bool active, params string[] children)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent);
        foreach (string child in children)
        {
            var c = new GameObject(child);
            c.transform.SetParent(go.transform);
            if (child == "Text" || child == "描述" || child == "名称" || child == "数量") c.AddComponent<Text>();
            if (child == "图标" || child == "Image" || child == "进度") c.AddComponent<Image>();
        }
        go.SetActive(active);
        return go;
    }

    public static T Ui<T>(Transform parent, string name) where T : Component
    {
        return Row(parent, name, true).AddComponent<T>();
    }

    static T Dialog<T>(string name) where T : 确认面板
    {
        var panel = new GameObject(name).AddComponent<T>();
        panel.确认按钮 = Ui<Button>(panel.transform, "确认");
        panel.取消按钮 = Ui<Button>(panel.transform, "取消");
        panel.标题 = Ui<Text>(panel.transform, "标题");
        panel.内容 = Ui<Text>(panel.transform, "内容");
        panel.打开面板时 = new 面板事件();
        panel.取消按钮.onClick.AddListener(panel.取消);
        var input = panel as 输入消息面板;
        if (input != null) panel.确认按钮.onClick.AddListener(input.确认);
        else panel.确认按钮.onClick.AddListener(panel.确认);
        panel.关闭UI();
        return panel;
    }
}
