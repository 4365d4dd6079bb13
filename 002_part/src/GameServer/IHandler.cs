/*
 * Contract for server handlers that receive a client's sub-coded messages and react when that
 * client disconnects.
 */
using BelveVik;

using Protocol;

namespace GameServer
{ //处理类接口
    public interface IHandler
    {
        void OnReceive(ClientPeer client, int subCode, object value);
        void OnDisconnect(ClientPeer client);
    }
}
