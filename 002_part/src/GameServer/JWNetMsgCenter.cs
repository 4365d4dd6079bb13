/*
 * Routes each incoming socket message to a handler by its OpCode. Code 10 goes to the account
 * handler. Code 11 goes to both the scene handler and 玩家处理, in that order. Code 1 and all other
 * codes are dropped. Disconnects reach only the account handler and 玩家处理.
 */
using BelveVik;
using Protocol.Code;

namespace GameServer
{
    class JWNetMsgCenter : IApplication
    {
        private 账号处理 _账号处理 = new 账号处理();

        private GameServer.游戏.场景处理 _场景处理 = new GameServer.游戏.场景处理();
        private GameServer.游戏.玩家处理 _玩家处理 = new GameServer.游戏.玩家处理();

        public void OnDisconnect(ClientPeer client)
        {
            _账号处理.OnDisconnect(client);
            _玩家处理.OnDisconnect(client);
        }

        public void OnReceive(ClientPeer client, SocketMsg msg)
        {
            switch (msg.OpCode)
            {
                case OpCode.账号模块:
                    _账号处理.OnReceive(client, msg.SubCode, msg.Value);
                    break;
                case OpCode.USER:
                    break;
                case OpCode.游戏模块:
                    _场景处理.OnReceive(client, msg.SubCode, msg.Value);
                    _玩家处理.OnReceive(client, msg.SubCode, msg.Value);
                    break;
            }
        }
    }
}
