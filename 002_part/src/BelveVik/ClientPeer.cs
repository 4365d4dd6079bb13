/*
 * Declares a parameterless callback delegate and the interface the server core calls when a client
 * disconnects or a message arrives.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace BelveVik
{
    public delegate void ExecuteDelegate();
    //消息包 通知上层 处理消息
    public interface IApplication
    {
        void OnDisconnect(ClientPeer client);
        void OnReceive(ClientPeer client, SocketMsg msg);
    }

    /// <summary>
    /// 服务端的客户端连接: 接收线程把收到的数据解包, 每条消息交给 IApplication.OnReceive,
    /// 连接断开时调用一次 OnDisconnect. 两者都经 SingleExecute 依次执行. Send 可以在任何线程调用.
    /// </summary>
    public class ClientPeer
    {
        public Socket ClientSocket { get; private set; }

        private IApplication application;
        //发送与关闭共用的锁
        private object sendLock = new object();
        private bool closed = false;

        public ClientPeer(Socket socket, IApplication application)
        {
            ClientSocket = socket;
            this.application = application;
        }

        /// <summary>
        /// 开始接收 (服务端接受连接后调用)
        /// </summary>
        public void StartReceive()
        {
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive()
        {
            EncodeTool.Receive(ClientSocket, data => Execute(delegate { application.OnReceive(this, EncodeTool.DecodeMsg(data)); }));
            Close();
            Execute(delegate { application.OnDisconnect(this); });
        }

        //一次只处理一条消息; 处理出错只丢掉这条消息
        private static void Execute(ExecuteDelegate executeDelegate)
        {
            SingleExecute.Instance.Execute(delegate
            {
                try
                {
                    executeDelegate();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            });
        }

        /// <summary>
        /// 发送消息; 连接已关闭时什么也不做
        /// </summary>
        public void Send(int opCode, int subCode, object value)
        {
            byte[] packet = EncodeTool.EncodePacket(EncodeTool.EncodeMsg(new SocketMsg(opCode, subCode, value)));
            lock (sendLock)
            {
                if (closed)
                    return;
                try
                {
                    ClientSocket.Send(packet);
                }
                catch (SocketException e)
                {
                    Console.WriteLine("发送失败: " + e.Message);
                }
            }
        }

        /// <summary>
        /// 关闭连接; 可重复调用
        /// </summary>
        public void Close()
        {
            lock (sendLock)
            {
                if (closed)
                    return;
                closed = true;
                try
                {
                    ClientSocket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException) { }
                ClientSocket.Close();
            }
        }
    }
}
