/*
 * Declares a parameterless callback delegate and the interface the server core calls when a client
 * disconnects or a message arrives.
 */
using System.Net.Sockets;

namespace BelveVik
{
    public delegate void ExecuteDelegate();
    //消息包 通知上层 处理消息
    public interface IApplication
    {
        void OnDisconnect(ClientPeer client);
        void OnReceive(ClientPeer client, SocketMsg msg);
    }
}
