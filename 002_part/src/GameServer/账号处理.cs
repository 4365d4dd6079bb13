/*
 * Keeps a two-way table of online players by id and by client connection, so either can be looked
 * up from the other. Add refuses a pair when either side is already present, which keeps the two
 * dictionaries as exact mirrors, and both removal methods delete from both sides. A disconnect
 * drops the client's entry. Incoming messages for this handler match no sub code and are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using BelveVik;

/// <summary>
/// 处理玩家账号相关
/// </summary>
namespace GameServer
{
    public class 账号处理 : IHandler
    {
        /// <summary>
        /// Static, so every instance of the handler shares the same online list.
        /// </summary>
        public static Dictionary<int, ClientPeer> 在线玩家_id = new Dictionary<int, ClientPeer>();
        public static Dictionary<ClientPeer, int> 在线玩家_客户端 = new Dictionary<ClientPeer, int>();


        public static ClientPeer 在线玩家_get(int id)
        {
            if (在线玩家_id.ContainsKey(id))
            {
                return 在线玩家_id[id];
            }
            else
            {

                return null;
            }
        }
        public static int 在线玩家_get(ClientPeer client)
        {
            if (在线玩家_客户端.ContainsKey(client))
            {
                return 在线玩家_客户端[client];
            }
            else
            {
                Debug.Log("非在线玩家!!!");//用户不在线 
                // Zero stands for "not online", so no real player id can be 0 without being
                // mistaken for an offline client.
                return 0;
            }
        }
        public static bool 在线玩家_add(int id, ClientPeer client)
        {
            // Checking both maps before adding keeps them one-to-one: a second login with the same
            // id or the same connection returns false and changes nothing.
            if (在线玩家_id.ContainsKey(id) || 在线玩家_客户端.ContainsKey(client))
            {
                return false;
            }
            else
            {
                在线玩家_id.Add(id, client);
                在线玩家_客户端.Add(client, id);

                return true;
            }
        }
        public static void 在线玩家_删除(int id)
        {
            if (在线玩家_id.ContainsKey(id))
            {
                // Removes the reverse entry first, while the id can still be used to find the
                // client.
                if (在线玩家_客户端.ContainsKey(在线玩家_id[id]))
                {
                    在线玩家_客户端.Remove(在线玩家_id[id]);
                }
                在线玩家_id.Remove(id);
            }
        }
        public static void 在线玩家_删除(ClientPeer client)
        {
            if (在线玩家_客户端.ContainsKey(client))
            {
                if (在线玩家_id.ContainsKey(在线玩家_客户端[client]))
                {
                    在线玩家_id.Remove(在线玩家_客户端[client]);
                }
                在线玩家_客户端.Remove(client);
            }
        }

        public void OnDisconnect(ClientPeer client)//断开连接
        {
            在线玩家_删除(client);
            return;
        }

        public void OnReceive(ClientPeer client, int subCode, object value)
        {
            switch (subCode)
            {
                default:
                    {
                        break;
                    }
            }
        }

    }
}
