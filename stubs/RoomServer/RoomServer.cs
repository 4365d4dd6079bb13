// Stand-in for the dedicated room server that NetManager.服务器IP names (it is not in the project): a plain server on
// the project's socket layer, listening on TCP 6001 as the embedded server does. The version check goes through the
// project's 玩家处理 as on the embedded server, and each room relays its game through a 玩家处理 of its own. 110 opens a
// room and answers its number (110); 111 takes the player into the room it names, and a message (1002) tells the
// outcome. The older requests are kept in Received; the user ones (op 1) get the plain answers USERHandler reads: a
// name (0), every user's place (2), a user's move to every user (3).
using System;
using System.Collections.Generic;
using System.Threading;
using BelveVik;
using GameServer.游戏;
using Protocol.Dto;

public class RoomServer : IApplication
{
    public const int 端口 = 6001;

    // Every message received, in order: what the older account and chat screens send shows nowhere in the game
    // (this stand-in answers no account request), so a test reads it here.
    public readonly List<SocketMsg> Received = new List<SocketMsg>();

    readonly ServerPeer server = new ServerPeer();
    readonly 玩家处理 大厅 = new 玩家处理();
    readonly Dictionary<int, 玩家处理> 房间 = new Dictionary<int, 玩家处理>();
    readonly Dictionary<ClientPeer, 玩家处理> 所在房间 = new Dictionary<ClientPeer, 玩家处理>();
    readonly Dictionary<ClientPeer, string> 用户 = new Dictionary<ClientPeer, string>();
    readonly Dictionary<string, RoleTransformDto> 用户位置 = new Dictionary<string, RoleTransformDto>();
    int 房间号 = 1000;

    public void Start() { server.Start(端口, this); }

    public void Stop() { server.Shutdown(); }

    // Messages come one at a time (ClientPeer runs them through SingleExecute).
    public void OnReceive(ClientPeer client, SocketMsg msg)
    {
        lock (Received) Received.Add(msg);
        if (msg.OpCode == 1)
        {
            用户消息(client, msg);
            return;
        }
        if (msg.OpCode != 11)
            return;
        玩家处理 room;
        if (msg.SubCode == 110)
        {
            room = new 玩家处理();
            房间.Add(++房间号, room);
            所在房间[client] = room;
            client.Send(11, 110, new 服务器房间信息 { 房间号 = 房间号 });
            return;
        }
        if (msg.SubCode == 111)
        {
            服务器房间信息 信息 = msg.Value as 服务器房间信息;
            bool 有 = 信息 != null && 房间.TryGetValue(信息.房间号, out room);
            if (有)
                所在房间[client] = 房间[信息.房间号];
            client.Send(11, 1002, new 数据基础 { 描述 = 有 ? "加入房间:" + 信息.房间号 : "房间不存在" });
            return;
        }
        (所在房间.TryGetValue(client, out room) ? room : 大厅).OnReceive(client, msg.SubCode, msg.Value);
    }

    void 用户消息(ClientPeer client, SocketMsg msg)
    {
        if (msg.SubCode == 0)
        {
            string 名字 = "用户" + (用户.Count + 1);
            用户[client] = 名字;
            用户位置[名字] = new RoleTransformDto();
            client.Send(1, 0, 名字);
            foreach (ClientPeer c in 用户.Keys)
                c.Send(1, 2, 用户位置);
        }
        List<object> 移动 = msg.Value as List<object>;
        if (msg.SubCode == 3 && 移动 != null && 用户位置.ContainsKey(移动[0] as string))
        {
            用户位置[(string)移动[0]] = (RoleTransformDto)移动[1];
            foreach (ClientPeer c in 用户.Keys)
                c.Send(1, 3, 移动);
        }
    }

    public void OnDisconnect(ClientPeer client)
    {
        玩家处理 room;
        if (所在房间.TryGetValue(client, out room))
            room.OnDisconnect(client);
        所在房间.Remove(client);
        string 名字;
        if (用户.TryGetValue(client, out 名字))
            用户位置.Remove(名字);
        用户.Remove(client);
    }

    // A run: listens until the process is ended.
    static void Main()
    {
        new RoomServer().Start();
        Console.WriteLine("room server stand-in: listening on TCP " + 端口);
        Thread.Sleep(Timeout.Infinite);
    }
}
