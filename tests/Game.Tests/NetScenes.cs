/*
 * Builds the engine world that the networking tests run in. The constructor resets the static
 * object table, registers a test vehicle with its prefab, and registers the menu scene (1) and the
 * multiplayer scene (2) with EngineHost. 启动 builds the persistent system object with its panels
 * and then loads the menu. 主机进入游戏 starts the game server on top of that and connects to it. 远程玩家
 * and 远程加入 add ClientPeers on port 6001, and 收到 relies on 等待 to drain their queues frame by frame.
 * Dispose closes the peers and both servers, and puts back 伤害显示 and the player ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using 客户端;

// The networking jobs' world: the persistent system object (NetManager, 多人游戏控制模块, the panels, LAN discovery when
// asked), the mode menu (scene 1) and the multiplayer scene (2); a remote player is a plain ClientPeer (another machine).
public abstract class NetTest : EngineTest, IDisposable
{
    /// <summary>
    /// Vehicle ID used as the key in 字典.机型, in 加载机型ID and as 远程加入's default.
    /// </summary>
    protected const int 载具 = 1;
    protected 游戏模式选择菜单 菜单;
    protected Button 加入游戏, 创建主机, 加入房间, 服务器创建房间, 服务器加入游戏, 输入确认;
    protected CanvasGroup 加入画布;
    protected Text 确认标题, 确认内容;
    protected InputField 输入框;
    protected Transform 消息列表, 玩家;
    protected RoomServer 房间服务器;
    /// <summary>
    /// Every peer made by 远程玩家, kept so Dispose can close them all.
    /// </summary>
    readonly List<ClientPeer> peers = new List<ClientPeer>();

    protected NetTest()
    {
        // The table is static, so each test starts from an empty one and sees none of the previous
        // test's objects.
        多人游戏控制模块.网络物体组 = new Dictionary<int, Dictionary<short, Dictionary<int, Transform>>>();
        游戏设置.当前版本 = "0.4.0.4";
        游戏设置.游戏模式 = 游戏模式.无尽模式;
        EngineHost.RegisterPrefab("物体/机型/测试机", () => new GameObject("测试机"));
        // Registered under the prefab name 测试机 above, so the vehicle with ID 1 resolves to that
        // prefab when loaded.
        字典.机型 = new Dictionary<int, 机型参数类> { { 载具, new 机型参数类(载具, "测试机", 200, 50, 1, 1, 操作模式.经典, 100, 10) } };
        加载机型.加载机型ID = 载具;
        EngineHost.RegisterScene(1, "主菜单", 主菜单);
        游戏设置.伤害显示 = false;
        EngineHost.RegisterPrefab("UI/生物图标显示", () =>
        {
            var ui = new GameObject("生物图标显示");
            Child(Child(ui, "遮罩"), "图标").AddComponent<Image>();
            Child(ui, "血量").AddComponent<Image>();
            return ui;
        });
        // The scene builder runs on every load of scene 2, so 玩家 always points at the newest
        // Player-tagged object; its 玩家状态 starts disabled.
        EngineHost.RegisterScene(2, "多人模式_无尽", () =>
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            Child(Child(Child(new GameObject("Canvas"), "UI"), "状态显示"), "生物图标显示");
            var go = new GameObject("玩家") { tag = "Player" };
            go.AddComponent<Rigidbody>();
            go.AddComponent<玩家状态>().enabled = false;
            玩家 = go.transform;
        });
    }

    // The system object the loading scene holds, kept across loads; then the menu.
    protected void 启动(bool 局域网 = false)
    {
        EngineHost.Build(() =>
        {
            var sys = new GameObject("系统");
            sys.AddComponent<加载系统不销毁物体>().不销毁物体 = new GameObject[0];
            sys.AddComponent<NetManager>();
            sys.AddComponent<多人游戏控制模块>();
            // LAN discovery is only added when a test asks for it, because the LAN tests expect
            // its UDP traffic on 6002.
            if (局域网) sys.AddComponent<局域网广播>();
            var 消息 = Child(sys, "系统消息").AddComponent<系统消息面板>();
            var 样板 = Child(消息.gameObject, "样板");
            Child(样板, "Text").AddComponent<Text>();
            样板.SetActive(false);
            消息列表 = Child(消息.gameObject, "列表").transform;
            // The panel's private 样板 and 列表 fields are set by reflection; 消息() later reads each
            // row's Text under 列表.
            EngineHost.SetField(消息, "样板", 样板.transform);
            EngineHost.SetField(消息, "列表", 消息列表);
            var 确认 = Panel<确认面板>(sys, "确认面板");
            确认标题 = 确认.标题;
            确认内容 = 确认.内容;
            var 输入 = Panel<输入消息面板>(sys, "输入面板");
            输入框 = 输入.inputField = Child(输入.gameObject, "输入").AddComponent<InputField>();
            输入确认 = 输入.确认按钮;
            // Panel<T> only creates the buttons, so the input panel's confirm click is wired to
            // its 确认 here.
            输入确认.onClick.AddListener(输入.确认);
        });
        EngineHost.LoadScene(1);
        // Two frames let the freshly loaded menu initialise before the test presses any button.
        Frames(2);
    }

    /// <summary>
    /// Constrained to 确认面板, so one helper fills the shared 确认按钮/取消按钮/标题/内容 fields for both the
    /// confirm and the input panel.
    /// </summary>
    static T Panel<T>(GameObject parent, string name) where T : 确认面板
    {
        var p = Child(parent, name).AddComponent<T>();
        p.确认按钮 = Child(p.gameObject, "确认").AddComponent<Button>();
        p.取消按钮 = Child(p.gameObject, "取消").AddComponent<Button>();
        p.标题 = Child(p.gameObject, "标题").AddComponent<Text>();
        p.内容 = Child(p.gameObject, "内容").AddComponent<Text>();
        p.打开面板时 = new 面板事件();
        return p;
    }

    void 主菜单()
    {
        var go = new GameObject("模式选择");
        go.AddComponent<Animator>();
        菜单 = go.AddComponent<游戏模式选择菜单>();
        加入游戏 = Child(go, "加入游戏").AddComponent<Button>();
        // The join button starts disabled at alpha 0.5; the LAN test expects alpha 1 and
        // interactable once a broadcast arrives.
        加入游戏.interactable = false;
        Child(Child(加入游戏.gameObject, "描述"), "Text").AddComponent<Text>();
        加入画布 = 加入游戏.gameObject.AddComponent<CanvasGroup>();
        加入画布.alpha = 0.5f;
        EngineHost.SetField(菜单, "anim", go.GetComponent<Animator>());
        EngineHost.SetField(菜单, "模式选择_加入游戏", 加入游戏);
        EngineHost.SetField(菜单, "模式选择_加入游戏_画布", 加入画布);
        菜单.载具选择返回 = new 面板事件 { 事件 = new UnityEvent() };
        加入游戏.onClick.AddListener(菜单.按钮_加入房间);
        创建主机 = Button(go, "创建主机", 菜单.按钮_创建主机);
        // The manual-join alias is the same button as 加入游戏, so both names drive 按钮_加入房间.
        加入房间 = 加入游戏;
        服务器创建房间 = Button(go, "服务器创建房间", 菜单.按钮_服务器_创建房间);
        服务器加入游戏 = Button(go, "服务器加入游戏", 菜单.按钮_服务器_加入游戏);
    }

    static Button Button(GameObject parent, string name, UnityAction click)
    {
        var b = Child(parent, name).AddComponent<Button>();
        b.onClick.AddListener(click);
        return b;
    }

    // A networked object's prefab at `路径`: `组件`'s scripts, then its 物体网络同步组件 of `类型`.
    protected static void 网络物体(string 路径, short 类型, Action<GameObject> 组件)
    {
        EngineHost.RegisterPrefab(路径, () =>
        {
            var go = new GameObject(路径);
            组件(go);
            // The sync component is added after 组件 has run, so the object's own scripts already
            // exist when it is attached.
            var 同步 = go.AddComponent<物体网络同步组件>();
            同步.路径 = 路径;
            同步.类型 = 类型;
            return go;
        });
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    protected string 描述文字 { get { return 加入游戏.transform.Find("描述").Find("Text").GetComponent<Text>().text; } }

    // The system messages shown so far.
    protected List<string> 消息()
    {
        var list = new List<string>();
        foreach (Transform t in 消息列表) list.Add(t.Find("Text").GetComponent<Text>().text);
        return list;
    }

    // Runs frames (with a little real time for the sockets) until the condition holds.
    protected static bool 等待(Func<bool> 条件, int 帧数 = 400)
    {
        // With the default 400 frames and a 5 ms sleep each, the wait lasts at least two seconds
        // of real time before the final check.
        for (int i = 0; i < 帧数; i++)
        {
            if (条件()) return true;
            Frames(1);
            Thread.Sleep(5);
        }
        return 条件();
    }

    protected void 开房间服务器()
    {
        Environment.SetEnvironmentVariable("ROOM_SERVER_IP", "127.0.0.1");
        房间服务器 = new RoomServer();
        房间服务器.Start();
    }

    // Another player's machine, connected to the server on this one.
    protected ClientPeer 远程玩家()
    {
        var p = new ClientPeer("127.0.0.1", 6001);
        p.Connect();
        peers.Add(p);
        return p;
    }

    // The next message of that sub code (and condition) the remote player got (others before it are dropped).
    protected static BelveVik.SocketMsg 收到(ClientPeer p, int subCode, Func<BelveVik.SocketMsg, bool> 条件 = null)
    {
        BelveVik.SocketMsg found = null;
        等待(() =>
        {
            // Every poll dequeues: non-matching messages are lost for later calls, and polling
            // stops at the first match, leaving later messages queued.
            while (found == null && p.SocketMsgQueue.Count > 0)
            {
                var m = p.SocketMsgQueue.Dequeue();
                if (m.SubCode == subCode && (条件 == null || 条件(m))) found = m;
            }
            return found != null;
        });
        return found;
    }

    // Connects as host through the menu and enters the multiplayer scene as player 1.
    protected void 主机进入游戏()
    {
        启动();
        GameServer.Program.启动服务器();
        NetManager.Instance.连接服务器("127.0.0.1");
        // The connection is confirmed only by the system message the panel shows.
        Assert.True(等待(() => 消息().Contains("连接服务器成功~~~~~~")));
        EngineHost.LoadScene(2);
        // The host connects first, so it should be given ID 1 once scene 2 runs.
        Assert.True(等待(() => 多人游戏控制模块.脚本.玩家ID == 1));
    }

    // A remote player who passes the version check and joins with the test vehicle (or another); returns its 102 reply.
    protected Protocol.Dto.玩家数据 远程加入(ClientPeer p, int 载具ID = 载具)
    {
        // The version check (1001) is sent first; the join request (102) follows with the chosen
        // vehicle.
        p.Send(new SocketMsg(11, 1001, new Protocol.Dto.游戏验证信息 { 游戏版本 = 游戏设置.当前版本 }));
        p.Send(new SocketMsg(11, 102, new Protocol.Dto.玩家数据 { 载具ID = 载具ID }));
        return 收到(p, 102).Value as Protocol.Dto.玩家数据;
    }

    public new void Dispose()
    {
        EngineHost.Quit();
        foreach (var p in peers) p.Close();
        GameServer.Program.关闭服务端();
        if (房间服务器 != null) 房间服务器.Stop();
        // 脚本 is static and survives the test, so its player ID is reset for the next one.
        if (多人游戏控制模块.脚本 != null) 多人游戏控制模块.脚本.玩家ID = 0;
        游戏设置.伤害显示 = true;
        Thread.Sleep(50);
        base.Dispose();
    }
}
