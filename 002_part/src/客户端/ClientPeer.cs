/*
 * Holds one TCP connection to the game server. Connect blocks until it connects or fails, then
 * starts a background thread. That thread decodes each complete packet and queues it in
 * SocketMsgQueue for the main thread. When receiving ends for any reason, the connection is
 * closed. Send and Close share sendLock, so a send never overlaps a shutdown.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace 客户端
{
    /// <summary>
    /// 客户端连接: Connect 连上服务器后, 接收线程把收到的消息解包放进 SocketMsgQueue,
    /// 由主线程 (NetManager.Update) 取出处理.
    /// </summary>
    public class ClientPeer
    {
        public Socket socket;
        private string ip;
        private int port;
        //发送与关闭共用的锁
        private object sendLock = new object();

        /// <summary>
        /// 收到的消息; 接收线程放入, 主线程取出
        /// </summary>
        public MsgQueue SocketMsgQueue = new MsgQueue();

        public ClientPeer(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            // The socket is made only here. After Close, calling Connect on the same instance
            // fails, is caught and only logged.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        public void Connect()
        {
            try
            {
                socket.Connect(ip, port);
                Debug.Log("连接服务器成功: " + ip + ":" + port);
            }
            catch (Exception e)
            {
                Debug.LogError("连接服务器失败: " + ip + ":" + port + " " + e.Message);
                // On failure no receive thread starts, and Send then drops every message because
                // the socket is not connected.
                return;
            }
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive()
        {
            try
            {
                // The callback runs on the receive thread. An exception from decoding a bad packet
                // leaves the loop and is logged below.
                EncodeTool.Receive(socket, packet => SocketMsgQueue.Enqueue(EncodeTool.DecodeMsg(packet)));
            }
            catch (ThreadAbortException) { }
            catch (Exception e)
            {
                Debug.LogError("接收数据出错: " + e);
            }
            // Runs whether the server disconnected or an error occurred. A later Close from
            // elsewhere finds the socket not connected and only closes it again.
            Close();
        }

        /// <summary>
        /// 发送消息; 没有连接时什么也不做
        /// </summary>
        public void Send(SocketMsg msg)
        {
            lock (sendLock)
            {
                // A message sent while not connected is dropped without notice.
                if (!socket.Connected)
                    return;
                try
                {
                    socket.Send(EncodeTool.EncodePacket(EncodeTool.EncodeMsg(msg)));
                }
                catch (Exception e)
                {
                    // A send error is logged and not rethrown.
                    Debug.LogError("发送消息失败: " + e.Message);
                }
            }
        }

        public void Close()
        {
            lock (sendLock)
            {
                try
                {
                    if (socket.Connected)
                        socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                socket.Close();
            }
        }

        /// <summary>
        /// 加锁的消息队列 (接收线程与主线程共用)
        /// </summary>
        public class MsgQueue
        {
            private Queue<SocketMsg> queue = new Queue<SocketMsg>();

            public int Count
            {
                // Dequeue throws on an empty queue, so the caller checks Count first. With a
                // single consumer, the count can only grow between the two calls.
                get { lock (queue) { return queue.Count; } }
            }

            public void Enqueue(SocketMsg msg)
            {
                lock (queue) { queue.Enqueue(msg); }
            }

            public SocketMsg Dequeue()
            {
                lock (queue) { return queue.Dequeue(); }
            }
        }
    }
}
