/*
 * Handles the game module on the server. It keeps a map from each connected ClientPeer to its
 * 玩家数据, assigns player ids on join, and relays gameplay messages between peers. OnReceive
 * dispatches on subCode. Most codes are relayed unchanged to every other peer, while joining,
 * full-state sync, health changes and version checks get their own routing. The peer with 玩家ID 1
 * acts as host: it is asked for the full game state when someone joins, it receives health changes
 * for non-player objects, and its disconnect calls Program.关闭服务端.
 */
using BelveVik;
using System;
using System.Collections.Generic;
using Protocol.Code;

namespace GameServer.游戏
{
    public class 玩家处理 : IHandler
    {
        /// <summary>
        /// Only peers that completed 加入游戏 are in here. Connected peers that have not joined receive
        /// no relayed messages and are ignored on disconnect.
        /// </summary>
        public Dictionary<ClientPeer, Protocol.Dto.玩家数据> 玩家列表 = new Dictionary<ClientPeer, Protocol.Dto.玩家数据>();

        public void OnDisconnect(ClientPeer client)
        {
            if (玩家列表.ContainsKey(client))
            {
                // The entry is removed before the broadcast, so the leaving peer is not sent its
                // own removal. The remaining peers get a 删除物体 carrying the leaver's 玩家ID with type
                // 玩家.
                Protocol.Dto.玩家数据 离开的玩家 = 玩家列表[client];
                玩家列表.Remove(client);
                Protocol.Dto.物体基础数据 BackData = new Protocol.Dto.物体基础数据();
                BackData.玩家ID = 离开的玩家.玩家ID;
                BackData.物体类型 = Protocol.Dto.物体类型.玩家;
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    i.Key.Send(OpCode.游戏模块, 玩家操作.删除物体, BackData);
                }
                // Id 1 is the host, and its departure shuts the server down.
                if (离开的玩家.玩家ID == 1)
                {
                    Program.关闭服务端();
                }
                系统消息面板.脚本.添加消息("一位玩家断开连接", 5f);
            }
        }

        public void OnReceive(ClientPeer client, int subCode, object value)
        {
            // Codes from 玩家操作, 物体操作 and 系统操作 share this one switch, so their constant values must
            // all differ. An unmatched subCode does nothing.
            switch (subCode)
            {
                case 玩家操作.连接服务器:
                    UnityEngine.Debug.Log("服务器接收信息>>>>>>>> 连接服务器");
                    连接服务器(client);
                    break;

                case 玩家操作.加入游戏:
                    UnityEngine.Debug.Log("服务器接收信息>>>>>>>> 加入游戏");
                    // value is cast with 'as', so a payload of another type arrives as null.
                    加入游戏(client, value as Protocol.Dto.玩家数据);
                    break;

                case 玩家操作.获取当前游戏所有数据:
                    UnityEngine.Debug.Log("服务器接收信息>>>>>>>> 获取当前游戏所有数据");
                    获取当前游戏所有数据(value as Protocol.Dto.同步数据包);
                    break;

                case 玩家操作.物体基础数据同步:
                    转发消息(client, 玩家操作.物体基础数据同步, value);
                    break;

                case 玩家操作.创建物体:
                    转发消息(client, 玩家操作.创建物体, value);
                    break;

                case 玩家操作.删除物体:
                    转发消息(client, 玩家操作.删除物体, value);
                    break;

                case 玩家操作.调用物体函数:
                    转发消息(client, 玩家操作.调用物体函数, value);
                    break;

                case 玩家操作.玩家生命变化:
                    玩家生命变化(client, value as Protocol.Dto.伤害显示数据);
                    break;

                case 玩家操作.伤害显示:
                    转发消息(client, 玩家操作.伤害显示, value);
                    break;
                case 玩家操作.困难等级同步:
                    转发消息(client, 玩家操作.困难等级同步, value);
                    break;
                case 物体操作.设置子弹推力:
                    转发消息(client, 物体操作.设置子弹推力, value);
                    break;
                case 物体操作.炮台攻击:
                    转发消息(client, 物体操作.炮台攻击, value);
                    break;
                case 物体操作.物体移动:
                    转发消息(client, 物体操作.物体移动, value);
                    break;
                case 系统操作.游戏验证:
                    游戏验证(client, value as Protocol.Dto.游戏验证信息);
                    break;
            }
        }

        private void 游戏验证(ClientPeer client, Protocol.Dto.游戏验证信息 val)
        {
            // A missing or wrongly typed payload gets no reply at all.
            if (val == null)
            {
                return;
            }
            // On a mismatch, the client's own object is sent back with 响应 0, a message and the
            // server's version, and no 连接服务器 reply follows. On a match, only 连接服务器 with a null
            // value is sent.
            if (游戏设置.当前版本 != val.游戏版本)
            {
                val.响应 = 0;
                val.描述 = "当前游戏版本与服务器版本不一致";
                val.游戏版本 = 游戏设置.当前版本;
                client.Send(OpCode.游戏模块, 系统操作.游戏验证, val);
                return;
            }
            client.Send(OpCode.游戏模块, 玩家操作.连接服务器, null);
            系统消息面板.脚本.添加消息("服务器消息: 一位玩家连接上服务器", 5f);
        }

        private void 连接服务器(ClientPeer client)
        {
            系统消息面板.脚本.添加消息("服务器消息: 一位玩家连接上服务器", 5f);
            client.Send(OpCode.游戏模块, 玩家操作.连接服务器, null);
        }

        private void 加入游戏(ClientPeer client, Protocol.Dto.玩家数据 val)
        {
            // Runs under SingleExecute, so id assignment and the insert into 玩家列表 happen as one
            // step relative to other Execute calls.
            SingleExecute.Instance.Execute(delegate
            {
                // A peer that has already joined is ignored, so a repeated join request gets no
                // reply.
                if (!玩家列表.ContainsKey(client))//客户端加入
                {
                    //发送已加入玩家数据
                    System.Collections.Generic.List<Protocol.Dto.玩家数据> backData = new System.Collections.Generic.List<Protocol.Dto.玩家数据>();
                    int PlayID = 0;
                    foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                    {
                        PlayID = Math.Max(PlayID, i.Value.玩家ID);
                        backData.Add(i.Value);
                    }
                    // The new id is the highest existing id plus one. With no players it is 1,
                    // which makes the first joiner the host; with ids 1 and 3 present it is 4.
                    PlayID++;
                    Protocol.Dto.玩家数据 NewData = new Protocol.Dto.玩家数据();
                    NewData.玩家ID = PlayID;
                    NewData.载具ID = val.载具ID;
                    client.Send(OpCode.游戏模块, 玩家操作.加入游戏, NewData);

                    // The newcomer is added to 玩家列表 only after all these sends, so it is absent
                    // from its own 创建其他玩家 array and is never told to create itself.
                    System.Collections.Generic.List<Protocol.Dto.玩家数据> PlayerList = new System.Collections.Generic.List<Protocol.Dto.玩家数据>();
                    foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                    {
                        // Each existing peer is told to create the newcomer, and the newcomer gets
                        // one array holding all existing players.
                        i.Key.Send(OpCode.游戏模块, 玩家操作.创建其他玩家, new Protocol.Dto.玩家数据[1] { NewData });
                        PlayerList.Add(i.Value);
                    }
                    client.Send(OpCode.游戏模块, 玩家操作.创建其他玩家, PlayerList.ToArray());

                    //从主机获取玩家数据
                    foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                    {
                        // Only the host is asked for the full state, tagged with the newcomer's
                        // id. Its reply comes back through 获取当前游戏所有数据.
                        if (i.Value.玩家ID == 1)
                        {
                            Protocol.Dto.同步数据包 BackData = new Protocol.Dto.同步数据包();
                            BackData.指定玩家ID = NewData.玩家ID;
                            i.Key.Send(OpCode.游戏模块, 玩家操作.获取当前游戏所有数据, BackData);
                            break;
                        }
                    }
                    //添加缓存
                    玩家列表.Add(client, NewData);
                }
            });
        }

        private void 获取当前游戏所有数据(Protocol.Dto.同步数据包 val)
        {
            SingleExecute.Instance.Execute(delegate
            {
                // Delivers the host's snapshot only to the player named by 指定玩家ID, sending each
                // 物体创建数据 as its own 创建物体 message. If no player has that id, nothing is sent.
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    if (i.Value.玩家ID == val.指定玩家ID)
                    {
                        foreach (Protocol.Dto.物体创建数据 物体 in val.数据)
                        {
                            i.Key.Send(OpCode.游戏模块, 玩家操作.创建物体, 物体);
                        }
                        break;
                    }
                }
            });
        }

        private void 物体基础数据同步(ClientPeer client, Protocol.Dto.物体基础数据 val)
        {
            SingleExecute.Instance.Execute(delegate
            {
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    if (i.Key != client)
                    {
                        i.Key.Send(OpCode.游戏模块, 玩家操作.物体基础数据同步, val);
                    }
                }
            });
        }

        private void 创建物体(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 玩家操作.创建物体, val);
                }
            }
        }

        private void 删除物体(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 玩家操作.删除物体, val);
                }
            }
        }

        private void 调用物体函数(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 玩家操作.调用物体函数, val);
                }
            }
        }

        private void 玩家生命变化(ClientPeer client, Protocol.Dto.伤害显示数据 val)
        {
            // Damage to a player goes only to that player's peer, and damage to any other object
            // type goes to the host. In neither case is the sender excluded.
            if (val.物体类型 == Protocol.Dto.物体类型.玩家)//载具
            {
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    if (i.Value.玩家ID == val.玩家ID)
                    {
                        i.Key.Send(OpCode.游戏模块, 玩家操作.玩家生命变化, val);
                        break;
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    if (i.Value.玩家ID == 1)
                    {
                        i.Key.Send(OpCode.游戏模块, 玩家操作.玩家生命变化, val);
                        break;
                    }
                }
            }
        }

        private void 伤害显示(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 玩家操作.伤害显示, val);
                }
            }
        }

        private void 设置子弹推力(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 物体操作.设置子弹推力, val);
                }
            }
        }

        private void 炮台攻击(ClientPeer client, object val)
        {
            foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
            {
                if (i.Key != client)
                {
                    i.Key.Send(OpCode.游戏模块, 物体操作.炮台攻击, val);
                }
            }
        }

        private void 转发消息(ClientPeer client, int subCode, object value)
        {
            // Every relay goes out with opCode 11, whatever module the message came from.
            转发消息(client, 11, subCode, value);
        }

        private void 转发消息(ClientPeer client, int opCode, int subCode, object value)
        {
            // An exception from any Send is printed to the console and ends the loop, so peers
            // later in the dictionary miss this message.
            try
            {
                foreach (KeyValuePair<ClientPeer, Protocol.Dto.玩家数据> i in 玩家列表)
                {
                    // The sender is skipped, so a client never gets its own relayed message back.
                    if (i.Key != client)
                    {
                        i.Key.Send(opCode, subCode, value);
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
