/*
 * Starts and stops the embedded LAN game server. 启动服务器 listens on TCP 6001 on any address and
 * hands every connection's messages to a new JWNetMsgCenter; 关闭服务端 stops listening and closes
 * every connection. Both may be called again; 关闭服务端 is also called from a server thread while
 * a disconnect is being handled.
 */
using BelveVik;

namespace GameServer
{
    public static class Program
    {
        public const int 端口 = 6001;

        private static ServerPeer server = null;

        public static void 启动服务器()
        {
            if (server != null)
            {
                return;//已经在运行
            }
            ServerPeer peer = new ServerPeer();
            peer.Start(端口, new JWNetMsgCenter());
            server = peer;
        }

        public static void 关闭服务端()
        {
            ServerPeer peer = server;
            server = null;
            if (peer != null)
            {
                peer.Shutdown();
            }
        }
    }
}
