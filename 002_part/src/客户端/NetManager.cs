/*
 * Keeps one persistent client connection to the game server and routes its traffic both ways. Each
 * connect method builds a ClientPeer, connects it and at once sends a game-version check. The room
 * variant then also sends a room-creation request. Update empties the peer's received-message
 * queue every frame and passes GAME messages to the game module. Execute sends outgoing messages
 * through the same peer, and the connection is closed when scene 1 loads or the application quits.
 */
using UnityEngine;
using System.Net.Sockets;
using Protocol;
using Protocol.Code;

namespace 客户端
{
    public class NetManager : ManagerBase
    {
        public string IP = "";
        public int port = 6001;
        public ClientPeer client;
        private HandlerBase accountHandler = new AccoutHandler();
        private HandlerBase userHandler = new USERHandler();
        /// <summary>
        /// Set in Awake; the connect methods send through Instance rather than this, so they rely
        /// on Awake having run first.
        /// </summary>
        public static NetManager Instance = null;
        /// <summary>
        /// 专用房间服务器的地址: 设置 ROOM_SERVER_IP (环境变量), 没有设置时为本机
        /// </summary>
        public static string 服务器IP { get { return System.Environment.GetEnvironmentVariable("ROOM_SERVER_IP") ?? "127.0.0.1"; } }
        private 服务器_游戏模块 _游戏模块 = new 服务器_游戏模块();

        private void OnLevelWasLoaded(int level)//切换到登录界面后关闭客户端
        {
            // Only scene index 1 closes the connection; loading any other scene keeps it open.
            if (level != 1)
                return;
            if (client != null)
                client.Close();
            client = null;
            IP = "";
        }
        public void 设置IP(string IP)
        {
            this.IP = IP;
        }
        public void 连接服务器()
        {
            Debug.Log("连接服务器IP:" + IP);
            if (client != null)
                client.Close();
            client = new ClientPeer(IP, port);
            Add((int)Event_Code.SEND_MESSAGE, this);
            client.Connect();
            //验证游戏版本是否一致
            Protocol.Dto.游戏验证信息 验证信息 = new Protocol.Dto.游戏验证信息();
            验证信息.游戏版本 = 游戏设置.当前版本;
            SocketMsg 验证消息 = new SocketMsg(OpCode.游戏模块, 系统操作.游戏验证, 验证信息);
            // The version check goes out right after Connect, so it is always the first message
            // this method sends.
            Instance.Execute((int)Event_Code.SEND_MESSAGE, 验证消息);
        }

        public void 连接服务器(string IP)
        {
            // Falls back to 6001, the same value the port field starts with.
            连接服务器(IP, 6001);
        }

        public void 连接服务器(string IP, int port)
        {

            this.IP = IP;
            this.port = port;
            连接服务器();
        }
        public void 服务器_连接服务器并创建房间()
        {
            // Always uses the static server address and overwrites any IP set earlier through
            // 设置IP.
            IP = 服务器IP;           
            Debug.Log("连接服务器IP:" + IP);
            if (client != null)
                client.Close();
            client = new ClientPeer(IP, port);
            Add((int)Event_Code.SEND_MESSAGE, this);
            client.Connect();
            //验证游戏版本是否一致
            Protocol.Dto.游戏验证信息 验证信息 = new Protocol.Dto.游戏验证信息();
            验证信息.游戏版本 = 游戏设置.当前版本;
            SocketMsg 验证消息 = new SocketMsg(OpCode.游戏模块, 系统操作.游戏验证, 验证信息);
            Instance.Execute((int)Event_Code.SEND_MESSAGE, 验证消息);
            // The room request has no payload and is sent after the version check, so the server
            // receives them in that order.
            SocketMsg 创建房间信息 = new SocketMsg(OpCode.游戏模块, 玩家操作.创建服务器房间, null);
            Instance.Execute((int)Event_Code.SEND_MESSAGE, 创建房间信息);
        }


        private void Awake()
        {
            if (Instance)
            {
                // A newer instance replaces an older one: the earlier object is destroyed and this
                // one persists across scene loads.
                Destroy(Instance.gameObject);
            }
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        // Use this for initialization
        void Start()
        { 
        }

        // Update is called once per frame
        void Update()
        {
            if (client == null)
            {
                return;
            }
            // Every queued message is handled here on the main thread within one frame, so
            // handlers can safely touch Unity objects.
            while (client.SocketMsgQueue.Count > 0)
            {
                SocketMsg msg = client.SocketMsgQueue.Dequeue();
                processSocketMsg(msg);
            }
        }
        void processSocketMsg(SocketMsg msg)
        {

            // OpCode.USER, OpCode.账号模块 and OpCode.游戏模块 reach a handler; unknown
            // codes are taken off the queue and dropped.
            switch (msg.OpCode)
            {
                case OpCode.USER:
                    userHandler.OnReceive(msg.SubCode, msg.Value);//用户模块 (GameInit)
                    break;
                case OpCode.账号模块:
                    accountHandler.OnReceive(msg.SubCode, msg.Value);//账号模块 (登录, 注册)
                    break;
                case OpCode.游戏模块:
                    _游戏模块.接收信息(msg.SubCode, msg.Value);
                    break;
                default:
                    break;
            }
        }
        public override void Execute(int eventCode, object message)
        {
            // The message is cast with as, so any object that is not a SocketMsg reaches Send as
            // null.
            if (eventCode == (int)Event_Code.SEND_MESSAGE && client != null)
            {
                client.Send(message as SocketMsg);
            }
        }
        private void OnApplicationQuit()
        {
            if (client != null)
                client.Close();
            client = null;
        }
    }
}
