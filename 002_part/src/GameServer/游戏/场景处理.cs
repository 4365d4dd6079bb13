/*
 * Implements the handler interface with empty methods, so every message and disconnect it receives
 * is ignored.
 */
using BelveVik;

namespace GameServer.游戏
{
    public class 场景处理 : IHandler
    {
        public void OnDisconnect(ClientPeer client)
        {
        }

        public void OnReceive(ClientPeer client, int subCode, object value)
        {
        }
    }
}
