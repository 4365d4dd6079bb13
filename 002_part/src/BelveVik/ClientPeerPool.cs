using System.Collections.Generic;

namespace BelveVik
{
    /// <summary>
    /// 1.通过消息队列维护一个负责提供对象的对象池
    /// 2.当请求使用对象时，返回出队第一个对象
    /// 3.当 应用/框架/游戏 使用完对象后，重新将其入队
    /// 4.可以设置queue容器的初始大小
    /// </summary>
    public class ClientPeerPool
    {
        /// <summary>
        /// 缓存对象 队列
        /// </summary>
        private Queue<ClientPeer> clientPeerQueue;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="capacity">初始大小</param>
        public ClientPeerPool(int capacity)
        {
            clientPeerQueue = new Queue<ClientPeer>(capacity);
        }
        /// <summary>
        /// 返回对象到对象池
        /// </summary>
        /// <param name="client"></param>
        public void Enqueue(ClientPeer client)
        {
            clientPeerQueue.Enqueue(client);
        }

        public ClientPeer Dequeue()
        {
            return clientPeerQueue.Dequeue();
        }
    }

}
