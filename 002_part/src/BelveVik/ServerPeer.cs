/*
 * Accepts TCP connections on a background thread and wraps each accepted socket in a ClientPeer
 * that shares the one IApplication. The peer is listed before it starts receiving. The clientList
 * lock guards both the list and the closed flag. Because of this, a connection accepted while
 * Shutdown runs is either listed first and closed by Shutdown, or closed by Accept itself. Start
 * must run before Shutdown, because Shutdown closes serverSocket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BelveVik
{
    /// <summary>
    /// 服务端: 在端口上监听, 接受的每个连接成为一个 ClientPeer, 其消息交给同一个 IApplication
    /// </summary>
    public class ServerPeer
    {
        private Socket serverSocket;
        private IApplication application;
        private List<ClientPeer> clientList = new List<ClientPeer>();
        /// <summary>
        /// Set once by Shutdown and read only under the clientList lock.
        /// </summary>
        private bool closed = false;

        /// <summary>
        /// 开始监听 (任意地址); 返回时已经可以连接
        /// </summary>
        public void Start(int port, IApplication application)
        {
            this.application = application;
            serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                //关闭后可以立即在同一端口重新开始
                serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                serverSocket.Bind(new IPEndPoint(IPAddress.Any, port));
                // Allows up to 10 pending connections to queue before Accept takes them.
                serverSocket.Listen(10);
            }
            catch
            {
                // If bind or listen fails, the socket is closed and the exception reaches the
                // caller, and no accept thread is started.
                serverSocket.Close();
                throw;
            }
            Thread thread = new Thread(Accept);
            // A background thread does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        private void Accept()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    // Throws once Shutdown closes serverSocket; the catches below end the thread
                    // there.
                    socket = serverSocket.Accept();
                }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                ClientPeer client = new ClientPeer(socket, application);
                lock (clientList)
                {
                    // Shutdown may have run between Accept returning and this lock. The new peer
                    // is closed here because Shutdown has already cleared the list.
                    if (closed)
                    {
                        client.Close();
                        return;
                    }
                    clientList.Add(client);
                }
                // Receiving starts only after the peer is listed, so any peer that receives is one
                // Shutdown can reach.
                client.StartReceive();
            }
        }

        /// <summary>
        /// 停止监听并关闭所有连接; 可重复调用, 也可以在处理消息的线程里调用
        /// </summary>
        public void Shutdown()
        {
            lock (clientList)
            {
                // A second call returns here without touching the sockets again.
                if (closed)
                    return;
                closed = true;
                serverSocket.Close();
                foreach (ClientPeer client in clientList)
                {
                    client.Close();
                }
                clientList.Clear();
            }
        }
    }
}
