using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelveVik.Timer;
using Protocol.Dto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using 客户端;

public class NetTests : NetTest
{
    const string 箱子 = "物体/道具/测试箱", 子弹 = "物体/子弹/测试弹", 激光 = "物体/炮台/测试激光";

    public NetTests()
    {
        网络物体(箱子, 5, go => go.AddComponent<生物移动>());
        网络物体(激光, 2, go => go.AddComponent<炮台_激光>().启用 = false);
        网络物体(子弹, 4, go => go.AddComponent<子弹飞行_推力>());
    }

    // N2: the host button broadcasts on UDP 6002, starts the server on 6001 and connects to it (version check → 101).
    [Fact]
    public void 创建主机_广播并连接本机服务器()
    {
        启动(局域网: true);
        创建主机.onClick.Invoke();
        Assert.True(等待(() => 消息().Contains("连接服务器成功~~~~~~")));
        Assert.Equal(游戏模式.多人模式_无尽, 游戏设置.游戏模式);
        Assert.Equal("127.0.0.1", NetManager.Instance.IP);
        // The first broadcast went out with the click; the next comes a second later, and its socket is closed after it.
        Thread.Sleep(100);
        int 套接字 = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Length;
        using (var 其他机器 = new UdpClient(6002))
        {
            其他机器.Client.ReceiveTimeout = 3000;
            var 来自 = new IPEndPoint(IPAddress.Any, 0);
            Frames(90);
            Assert.Equal("信息", Encoding.UTF8.GetString(其他机器.Receive(ref 来自)));
        }
        Assert.Equal(套接字, IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Length);
        // The host plays and leaves (the server stops): back at the menu, its own broadcast is no room to join.
        EngineHost.LoadScene(2);
        Assert.True(等待(() => 多人游戏控制模块.脚本.玩家ID == 1));
        EngineHost.LoadScene(1);
        Frames(2);
        Assert.Equal("搜索不到局域网房间,可手动输入IP", 描述文字);
        Assert.False(加入游戏.interactable);
    }

    // N2/N3: no LAN room found → the join button asks for an IP; a server of another version → "版本错误", back to the menu.
    [Fact]
    public void 手动输入IP_版本不同时返回主菜单()
    {
        启动();
        GameServer.Program.启动服务器();
        加入房间.onClick.Invoke();
        Assert.Equal("请输入目标IP", 输入消息面板.脚本.标题.text);
        输入框.text = "127.0.0.1";
        // The server (this machine, same static version) checks after the swap back: the client sent another version.
        BelveVik.SingleExecute.Instance.Execute(delegate
        {
            游戏设置.当前版本 = "0.3";
            输入确认.onClick.Invoke();
            游戏设置.当前版本 = "0.4.0.4";
        });
        Assert.True(等待(() => 确认标题.text == "版本错误"));
        Assert.Contains("服务器版本:0.4.0.4", 确认内容.text);
        Assert.True(等待(() => NetManager.Instance.client == null));
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
        Assert.DoesNotContain("连接服务器成功~~~~~~", 消息());
    }

    // N3: another host's broadcast reaches 局域网广播 → NetManager.设置IP → the join button turns on and connects.
    [Fact]
    public void 局域网广播_找到主机后加入()
    {
        启动(局域网: true);
        GameServer.Program.启动服务器();
        Frames(2);
        Assert.Equal("搜索不到局域网房间,可手动输入IP", 描述文字);
        Assert.False(加入游戏.interactable);
        Thread.Sleep(100);
        using (var 主机 = new UdpClient())
        {
            byte[] b = Encoding.UTF8.GetBytes("信息");
            主机.Send(b, b.Length, new IPEndPoint(IPAddress.Parse("127.0.0.255"), 6002));
        }
        Assert.True(等待(() => 加入游戏.interactable));
        Assert.Equal("127.0.0.1", NetManager.Instance.IP);
        Assert.Equal(1f, 加入画布.alpha);
        Assert.Equal("加入游戏", 描述文字);
        加入游戏.onClick.Invoke();
        Assert.True(等待(() => 消息().Contains("连接服务器成功~~~~~~")));
    }

    // N4–N7 on the host: IDs, the joiner's vehicle, snapshot, sync both ways, leaving.
    [Fact]
    public void 多人游戏_主机与加入的玩家同步()
    {
        主机进入游戏();
        Transform 本方箱子 = null;
        EngineHost.Build(() => 本方箱子 = Object.Instantiate(Resources.Load<GameObject>(箱子)).transform);
        本方箱子.position = new Vector3(4, 5, 0);
        Frames(1);

        var 远程 = 远程玩家();
        var 数据 = 远程加入(远程);
        Assert.Equal(2, 数据.玩家ID);
        var 已有 = (玩家数据[])收到(远程, 201).Value;
        Assert.Equal(1, 已有.Single().玩家ID);
        // N6: the host answers the server's 103 with its objects; the joiner gets them one by one (105).
        var 创建 = (物体创建数据)收到(远程, 105).Value;
        Assert.Equal(箱子, 创建.路径);
        Assert.Equal(new[] { 1, 5, 1, 400, 500 }, new[] { 创建.玩家ID, 创建.物体类型, 创建.物体ID, 创建.位置.x, 创建.位置.y });

        // N4: the joiner's vehicle on the host, as a friend.
        Transform 副本 = null;
        Assert.True(等待(() => (副本 = 物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 2, 物体类型 = 1 })) != null));
        Assert.Equal("友方", 副本.tag);
        Assert.NotNull(副本.GetComponent<友方属性>());
        Assert.Equal(200, 副本.GetComponent<敌人属性>().生命);

        // N5 104: both ways.
        远程.Send(new SocketMsg(11, 104, 物体基础数据.序列化(new 物体基础数据 { 玩家ID = 2, 物体类型 = 1, 位置 = new 坐标数据 { x = 300, y = 0, z = -150 } })));
        Assert.True(等待(() => 副本.position == new Vector3(3, 0, -1.5f)));
        玩家.position = new Vector3(1, 2, 0);
        var 上传 = 物体基础数据.反序列化((byte[])收到(远程, 104, m => 物体基础数据.反序列化((byte[])m.Value).位置.x != 0).Value);
        Assert.Equal(new[] { 1, 1, 100, 200 }, new[] { 上传.玩家ID, (int)上传.物体类型, 上传.位置.x, 上传.位置.y });

        // 109: the joiner's damage number and health on his copy; 108: his copy hit here goes to him.
        远程.Send(new SocketMsg(11, 109, new 伤害显示数据 { 玩家ID = 2, 物体类型 = 1, 伤害 = 30, 当前生命值 = 200, 最大生命值 = 200 }));
        Assert.True(等待(() => 副本.GetComponent<敌人属性>().生命 == 170));
        副本.SendMessage("生命变化", new 伤害参数类(40, 伤害参数类型.物理伤害, null, null, null, 阵营.敌人));
        var 击中 = (伤害显示数据)收到(远程, 108).Value;
        Assert.Equal(new[] { 2, 1, 40 }, new[] { 击中.玩家ID, (int)击中.物体类型, 击中.伤害 });

        // 202 both ways.
        玩家状态.困难等级 = 3;
        玩家状态.困难等级变化(1);
        Assert.Equal(4, ((困难等级信息)收到(远程, 202).Value).困难等级);
        远程.Send(new SocketMsg(11, 202, new 困难等级信息 { 困难等级 = 7 }));
        Assert.True(等待(() => 玩家状态.困难等级 == 7));

        // 108 to this player (his vehicle hit over there): 玩家状态 takes the hit and shows it to the others (109).
        玩家状态.困难等级 = 1;
        玩家状态.生命 = 150;
        玩家状态.最大生命 = 150;
        玩家状态.伤害免疫 = 0f;
        远程.Send(new SocketMsg(11, 108, new 伤害显示数据 { 玩家ID = 1, 物体类型 = 1, 伤害 = 10, 伤害类型 = 伤害参数类型.物理伤害 }));
        var 显示 = (伤害显示数据)收到(远程, 109).Value;
        Assert.Equal(new[] { 1, 150, 21 }, new[] { 显示.玩家ID, 显示.当前生命值, 显示.伤害 });
        Assert.Equal(129, (int)玩家状态.生命);

        // 105 / 502 / 106 on the joiner's object; 503 for an object nobody has changes nothing.
        远程.Send(new SocketMsg(11, 105, new 物体创建数据 { 玩家ID = 2, 物体类型 = 5, 物体ID = 1, 路径 = 箱子, 位置 = new 坐标数据 { x = 100, y = 200, z = 0 } }));
        var 信息 = new 物体信息 { 玩家ID = 2, 物体类型 = 5, 物体ID = 1 };
        Transform 他的箱子 = null;
        Assert.True(等待(() => (他的箱子 = 物体网络同步组件.工具_寻找网络物体(信息)) != null));
        Assert.Equal(new Vector3(1, 2, 0), 他的箱子.position);
        远程.Send(new SocketMsg(11, 503, new 动作数据 { 玩家ID = 9, 物体类型 = 3, 物体ID = 1 }));
        // 107: a method called on his vehicle's copy (its health restored by 20).
        int 生命 = 副本.GetComponent<敌人属性>().生命;
        远程.Send(new SocketMsg(11, 107, new 物体函数数据 { 玩家ID = 2, 物体类型 = 1, 函数名称 = "生命回复", 数据 = 20f }));
        Assert.True(等待(() => 副本.GetComponent<敌人属性>().生命 == 生命 + 20));
        // 502: his laser turret's copy takes his target (this player's box) and his turret's place.
        远程.Send(new SocketMsg(11, 105, new 物体创建数据 { 玩家ID = 2, 物体类型 = 2, 物体ID = 3, 路径 = 激光 }));
        远程.Send(new SocketMsg(11, 502, new 激光类攻击数据
        {
            炮台 = new 物体基础数据 { 玩家ID = 2, 物体类型 = 2, 物体ID = 3, 位置 = new 坐标数据 { x = 500 } },
            目标 = new 物体信息 { 玩家ID = 1, 物体类型 = 5, 物体ID = 1 }
        }));
        Transform 他的激光 = null;
        Assert.True(等待(() => (他的激光 = 物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 2, 物体类型 = 2, 物体ID = 3 })) != null
            && 他的激光.GetComponent<炮台_激光>().目标 == 本方箱子));
        Assert.Equal(new Vector3(5, 0, 0), 他的激光.position);
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("NullReferenceException"));
        // 503 moves it; 501 launches his bullet's copy with his force.
        var 移动 = new 移动数据 { 类型 = 移动数据.移动类型.平移, 移动方向 = new 坐标数据 { x = 10000 } };
        移动.set移动速度(3);
        远程.Send(new SocketMsg(11, 503, new 动作数据 { 玩家ID = 2, 物体类型 = 5, 物体ID = 1, 动作_移动 = 移动 }));
        Assert.True(等待(() => 他的箱子.position.x > 1.1f));
        远程.Send(new SocketMsg(11, 105, new 物体创建数据 { 玩家ID = 2, 物体类型 = 4, 物体ID = 2, 路径 = 子弹 }));
        远程.Send(new SocketMsg(11, 501, new 子弹推力数据 { 玩家ID = 2, 物体类型 = 4, 物体ID = 2, 推力 = 6, 位置 = new 坐标数据(), 旋转 = new 坐标数据() }));
        Transform 他的子弹 = null;
        Assert.True(等待(() => (他的子弹 = 物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 2, 物体类型 = 4, 物体ID = 2 })) != null
            && 他的子弹.GetComponent<Rigidbody>().velocity == new Vector3(0, 6, 0)));
        远程.Send(new SocketMsg(11, 106, new 物体基础数据 { 玩家ID = 2, 物体类型 = 5, 物体ID = 1 }));
        Assert.True(等待(() => !他的箱子));

        // N7: the joiner leaves → his vehicle goes.
        远程.Close();
        Assert.True(等待(() => !副本));
        Assert.False(多人游戏控制模块.网络物体组.ContainsKey(2));
    }

    // N4/N7: IDs stay unique after a player leaves (the next ID is one above the highest in use); the host leaves.
    [Fact]
    public void 玩家离开后_新玩家的ID不重复()
    {
        主机进入游戏();
        var 二 = 远程玩家();
        var 三 = 远程玩家();
        Assert.Equal(2, 远程加入(二).玩家ID);
        Assert.Equal(3, 远程加入(三).玩家ID);
        二.Close();
        Assert.True(等待(() => !多人游戏控制模块.网络物体组.ContainsKey(2)));
        Assert.Equal(4, 远程加入(远程玩家()).玩家ID);
        Assert.Equal(5, 远程加入(远程玩家()).玩家ID);

        // N7: the host leaves (back to the menu) → the others learn it (106), the server stops.
        EngineHost.LoadScene(1);
        Assert.NotNull(收到(三, 106, m => ((物体基础数据)m.Value).玩家ID == 1));
        Thread.Sleep(100);
        Assert.Throws<SocketException>(() => new TcpClient().Connect("127.0.0.1", 6001));
    }

    // The server runs each message through SingleExecute: after a handler there throws, the next player still joins.
    [Fact]
    public void 处理出错后_服务器照常处理下一条消息()
    {
        主机进入游戏();
        Assert.Throws<System.InvalidOperationException>(() => BelveVik.SingleExecute.Instance.Execute(delegate { throw new System.InvalidOperationException(); }));
        Assert.Equal(2, 远程加入(远程玩家()).玩家ID);
    }

    // N4: the joiner's tank (401) on the host: the copy's skill goes before it starts, so this player's skill bar keeps
    // his own skill (button 0) and his body is not made kinematic.
    [Fact]
    public void 其他玩家的坦克_不接管本方技能栏与车身()
    {
        PlayerScenes.Vehicle<机型_坦克>("坦克");
        字典.机型.Add(401, new 机型参数类(401, "坦克", 5000, 0, 7f, 2f, 操作模式.坦克, 1000, 25));
        主机进入游戏();
        EngineHost.Build(() =>
        {
            var 列表 = new GameObject("技能列表").AddComponent<技能列表>();
            MainMenuScene.Row(MainMenuScene.Row(列表.transform, "列表_PC", true).transform, "锚点", true);
            EngineHost.SetField(列表, "技能栏", 列表.transform);
            EngineHost.SetField(列表, "技能按键样式", EngineHost.RegisterPrefab(null, PlayerScenes.SkillButton).transform);
            MainMenuScene.Row(玩家, "模型", true).AddComponent<机型_战车>();
        });
        远程加入(远程玩家(), 401);
        Assert.True(等待(() => 物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 2, 物体类型 = 1 }) != null));
        Frames(1);
        Assert.Equal("500", PlayerScenes.Button(0).transform.Find("消耗").GetComponent<Text>().text);
        Assert.False(玩家.GetComponent<Rigidbody>().isKinematic);
    }

    // N6 on the joiner: the host (ID 1) sends its objects through the server; they are created here.
    [Fact]
    public void 后加入的玩家_创建主机的物体()
    {
        启动();
        GameServer.Program.启动服务器();
        var 主机 = 远程玩家();
        Assert.Equal(1, 远程加入(主机).玩家ID);
        NetManager.Instance.连接服务器("127.0.0.1");
        EngineHost.LoadScene(2);
        Assert.True(等待(() => 多人游戏控制模块.脚本.玩家ID == 2));
        Assert.Equal(2, ((玩家数据[])收到(主机, 201, m => ((玩家数据[])m.Value).Length > 0).Value).Single().玩家ID);
        var 请求 = (同步数据包)收到(主机, 103).Value;
        Assert.Equal(2, 请求.指定玩家ID);
        请求.数据 = new[] { new 物体创建数据 { 玩家ID = 1, 物体类型 = 5, 物体ID = 3, 路径 = 箱子, 位置 = new 坐标数据 { x = -200, y = 50, z = 0 } } };
        主机.Send(new SocketMsg(11, 103, 请求));
        Transform 箱 = null;
        Assert.True(等待(() => (箱 = 物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 1, 物体类型 = 5, 物体ID = 3 })) != null));
        Assert.Equal(new Vector3(-2, 0.5f, 0), 箱.position);
        Assert.NotNull(物体网络同步组件.工具_寻找网络物体(new 物体信息 { 玩家ID = 1, 物体类型 = 1 }));
    }

    // N8: a room on the dedicated server (the stand-in at ROOM_SERVER_IP): create → number shown; join by number.
    [Fact]
    public void 服务器房间_创建与加入()
    {
        开房间服务器();
        启动();
        服务器创建房间.onClick.Invoke();
        Assert.True(等待(() => 消息().Contains("当前房间号:1001")));
        Assert.Contains("连接服务器成功~~~~~~", 消息());
        Assert.Equal(游戏模式.多人模式_无尽, 游戏设置.游戏模式);

        // (A non-number joins nothing: MenusTests.M5_ConfirmCancelAndInputDialogs.)
        服务器加入游戏.onClick.Invoke();
        Assert.Equal("请输入服务器房间号", 输入消息面板.脚本.标题.text);
        输入框.text = "1001";
        输入确认.onClick.Invoke();
        Assert.True(等待(() => 消息().Contains("加入房间:1001")));
    }

    // N9: the older screens check their fields (TipPanel) and send through NetManager; USERHandler hands the user
    // replies to GameInit (own name, users spawned, a user moved).
    [Fact]
    public void 旧界面_账号聊天与用户()
    {
        开房间服务器();
        启动();
        NetManager.Instance.连接服务器(NetManager.服务器IP);
        var 用户 = EngineHost.RegisterPrefab("用户", () => new GameObject("用户"));
        LoginPanel 登录 = null;
        RegPanel 注册 = null;
        Chat 聊天 = null;
        GameInit 初始化 = null;
        Text 提示 = null;
        EngineHost.Build(() =>
        {
            var tip = new GameObject("TipPanel").AddComponent<TipPanel>();
            提示 = tip.TextContent = Child(tip.gameObject, "Text").AddComponent<Text>();
            tip.ButtonOK = Child(tip.gameObject, "OK").AddComponent<Button>();
            注册 = new GameObject("RegPanel").AddComponent<RegPanel>();
            注册.InputFieldName = Child(注册.gameObject, "名字").AddComponent<InputField>();
            注册.InputFieldPsd = Child(注册.gameObject, "密码").AddComponent<InputField>();
            注册.InputFieldPsdRepeat = Child(注册.gameObject, "重复").AddComponent<InputField>();
            注册.ButtonReg = Child(注册.gameObject, "注册").AddComponent<Button>();
            注册.Button2Login = Child(注册.gameObject, "返回").AddComponent<Button>();
            登录 = new GameObject("LoginPanel").AddComponent<LoginPanel>();
            登录.InputFieldName = Child(登录.gameObject, "名字").AddComponent<InputField>();
            登录.InputFieldPsd = Child(登录.gameObject, "密码").AddComponent<InputField>();
            登录.ButtonStart = Child(登录.gameObject, "登录").AddComponent<Button>();
            登录.ButtonReg = Child(登录.gameObject, "注册").AddComponent<Button>();
            登录.RegPanel = 注册.gameObject;
            注册.LoginPanel = 登录.gameObject;
            聊天 = new GameObject("Chat").AddComponent<Chat>();
            聊天.inputField = Child(聊天.gameObject, "输入").AddComponent<InputField>();
            聊天.buttonSend = Child(聊天.gameObject, "发送").AddComponent<Button>();
            初始化 = new GameObject("GameInit").AddComponent<GameInit>();
            初始化.gameObjectPrefab = 用户;
        });
        Frames(1);

        登录.ButtonStart.onClick.Invoke();
        Assert.Equal("用户名不能为空", 提示.text);
        登录.InputFieldName.text = "小明";
        登录.ButtonStart.onClick.Invoke();
        Assert.Equal("密码不能为空", 提示.text);
        登录.InputFieldPsd.text = "123";
        登录.ButtonStart.onClick.Invoke();
        登录.ButtonReg.onClick.Invoke();
        Frames(1);
        Assert.False(登录.gameObject.activeSelf);
        注册.InputFieldName.text = "小红";
        注册.InputFieldPsd.text = "1";
        注册.ButtonReg.onClick.Invoke();
        Assert.Equal("重复密码不能为空", 提示.text);
        注册.InputFieldPsdRepeat.text = "2";
        注册.ButtonReg.onClick.Invoke();
        Assert.Equal("两次密码不一致", 提示.text);
        注册.InputFieldPsdRepeat.text = "1";
        注册.ButtonReg.onClick.Invoke();
        聊天.inputField.text = "你好";
        聊天.buttonSend.onClick.Invoke();
        Assert.Equal("", 聊天.inputField.text);

        Assert.True(等待(() => 初始化.localDic.ContainsKey("用户1")));
        Assert.Equal("用户1", 初始化.SelfName);
        var 自己 = 初始化.localDic["用户1"];
        Assert.NotNull(自己.GetComponent<MyInput>());
        EngineHost.SetAxis("Horizontal", 1);
        Assert.True(等待(() => 自己.position.x > 0));
        EngineHost.SetAxis("Horizontal", 0);

        var 收到的 = 房间服务器.Received.Where(m => m.OpCode != 11).ToList();
        var 登录请求 = (AccountDto)收到的.Single(m => m.OpCode == 0 && m.SubCode == 0).Value;
        var 注册请求 = (AccountDto)收到的.Single(m => m.OpCode == 0 && m.SubCode == 1).Value;
        Assert.Equal(new[] { "小明", "123", "小红", "1" }, new[] { 登录请求.Account, 登录请求.Password, 注册请求.Account, 注册请求.Password });
        Assert.Equal("你好", 收到的.Single(m => m.OpCode == 3).Value);
    }

    // N10: a timer event runs once, after its delay.
    [Fact]
    public void 计时事件_延迟后执行一次()
    {
        int 次数 = 0;
        TimerManager.Instance.AddTimerEvent(50 * System.TimeSpan.TicksPerMillisecond, () => Interlocked.Increment(ref 次数));
        Assert.Equal(0, 次数);
        for (int i = 0; i < 100 && 次数 == 0; i++) Thread.Sleep(20);
        Thread.Sleep(300);
        Assert.Equal(1, 次数);
    }
}
