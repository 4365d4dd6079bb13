/*
 * Finds a host on the local network over UDP port 6002. In the 客户端 state a worker thread binds the
 * port, waits for one datagram at a time and leaves its text in a field. Update on the main thread
 * then hands the sender's address to receiveMsg. In the 服务端 state a coroutine broadcasts a fixed
 * message once a second to the .255 address of each local IPv4 subnet. A single instance survives
 * scene loads, and the shared 广播状态 switches both sides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using 客户端;
public class 局域网广播 : MonoBehaviour
{
    public static 局域网广播 Instance;
    UdpClient client;
    Thread thread;
    Thread 广播线程;
    /// <summary>
    /// Read by the worker thread and Update, written on the main thread; starting as 客户端 means
    /// listening begins as soon as Start runs.
    /// </summary>
    private 状态 广播状态 = 状态.客户端;
    public enum 状态 { 服务端, 客户端 }
    public string ip = "127.0.0.1";
    /// <summary>
    /// 监听的端口号
    /// </summary>
    int port = 6002;
    /// <summary>
    /// Receive fills this on the worker thread with the sender's endpoint; Update reads only its
    /// Address, so the host is known by where the packet came from, not by its text.
    /// </summary>
    IPEndPoint remotePoint;
    public Action<string> receiveMsg;
    private string receiveString;
    private void OnLevelWasLoaded(int level)
    {
        // Scene 1 returns to listening; a broadcast coroutine already running keeps looping but
        // sends nothing until the state is 服务端 again.
        if (level == 1)
        {
            广播状态 = 状态.客户端;
        }
    }
    private void Awake()
    {
        if (Instance == null)
        {
            // NetManager.Instance must already be set when this Awake runs.
            receiveMsg = NetManager.Instance.设置IP;
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A duplicate is destroyed before its Start, so it never opens a thread or socket, and
            // its SocketQuit finds nothing to close.
            Destroy(this.gameObject);
        }
    }
    void Start()
    {
        remotePoint = new IPEndPoint(IPAddress.Any, 0);
        thread = new Thread(new ThreadStart(ReceiveMsg));
        thread.Start();
    }
    void ReceiveMsg()
    {
        while (true)
        {
            if (广播状态 == 状态.客户端)
            {
                // The port is bound for each datagram and closed right after; while hosting, the
                // loop only sleeps and leaves it unbound.
                client = new UdpClient(port);
                byte[] revData = client.Receive(ref remotePoint);
                // Unity objects cannot be touched from this thread, so the text is left for Update
                // to pick up on the main thread; one that arrives once hosting began (its own) is not kept.
                if (广播状态 == 状态.客户端)
                    receiveString = Encoding.UTF8.GetString(revData);
                client.Close();
            }
            else
                Thread.Sleep(100);//作为主机时不接收: 等待而不空转
        }
    }
    void SendMsg(IPAddress ip, string msg)
    {
        IPEndPoint realEndPoint = new IPEndPoint(ip, port);

        if (msg != null)
        {
            byte[] sendbuf = System.Text.Encoding.Default.GetBytes(msg);
            UdpClient udpc = new UdpClient();
            udpc.Send(sendbuf, sendbuf.Length, realEndPoint);
            udpc.Close();
        }
    }
    public void SendMsg(string mes)
    {
        //得到你的ip地址
        IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
        // Each IPv4 address is cut after its last dot, so two addresses on one subnet give two
        // equal entries and two broadcasts.
        List<string> ipList = new List<string>();
        foreach (IPAddress ip in ips)
        {
            //只取ipv4地址.因为广播地址为ipv4
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                string address = ip.ToString();
                int index = address.LastIndexOf('.');
                address = address.Remove(index + 1);
                ipList.Add(address);
            }
        }
        for (int i = 0; i < ipList.Count; i++)
        {
            //new本地IPEndPoint, 参数一要用本地的任意IP,如果参数为null,则无法找到与地址族不匹配的地址 ,参数端口要设置为0,当设置为0时由系统为其分配端口号，因为我们不需要监听，只要有端口可以用来发送数据就行了
            UdpClient send = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            send.EnableBroadcast = true;
            //广播地址要为你本机的IP加后缀255,端口号为发送端的端口号
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(ipList[i] + "255"), port);
            //广播消息
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(mes);
            send.Send(buffer, buffer.Length, endPoint);
            send.Close();
        }
    }
    /// <summary>
    /// Once started it wakes every second for the object's lifetime and broadcasts only in 服务端, so
    /// a return to 客户端 pauses it without stopping it.
    /// </summary>
    public IEnumerator SendMsg()
    {
        while (true)
        {
            if (广播状态 == 状态.服务端)
            {
                Debug.Log("广播");
                SendMsg("信息");
                yield return new WaitForSeconds(1);
            }
            else
                yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Only 服务端 starts a broadcast coroutine, and each such call starts one more; any other value
    /// just sets the state.
    /// </summary>
    public void 开始广播状态(状态 val)
    {
        广播状态 = val;
        switch (val)
        {
            case 状态.服务端:
                StartCoroutine(SendMsg());
                break;
        }
    }
    void Update()
    {
        if (广播状态 != 状态.客户端) return;
        if (string.IsNullOrEmpty(receiveString))
            return;
        if (null != receiveMsg)
        {
            // The text is cleared only after delivery, so it stays pending while receiveMsg is
            // null.
            receiveMsg(remotePoint.Address.ToString());
            receiveString = null;
        }
    }
    public enum ADDRESSFAM { IPv4, IPv6 }
    /// <summary>
    /// 获取当前IP地址
    /// </summary>
    /// <param name="Addfam">IP类型：IPv4或IPv6</param>
    /// <returns>若无可用的IP地址则返回null</returns>
    public static string GetIP(ADDRESSFAM Addfam)
    {
        //IPv6 Is Not Supported
        if (Addfam == ADDRESSFAM.IPv6 && !Socket.OSSupportsIPv6)
        {
            return null;
        }
        string output = "";
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
            {
                //IPv4
                if (Addfam == ADDRESSFAM.IPv4)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        output = ip.Address.ToString();
                    }
                }

                //IPv6
                else if (Addfam == ADDRESSFAM.IPv6)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        output = ip.Address.ToString();
                    }
                }
            }
        }
        return output;
    }
    /// <summary>
    /// Same last-match rule, limited to IPv4 addresses of wireless adapters that are up; "" when
    /// none qualify.
    /// </summary>
    public string GetIP()
    {
        string output = "";
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && adapter.OperationalStatus == OperationalStatus.Up)
            {
                foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                {
                    //IPv4
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        output = ip.Address.ToString();
                    }
                }
            }
        }
        return output;
    }
    void OnDestroy()
    {
        SocketQuit();
    }
    /// <summary>
    /// Reached from both OnDestroy and OnApplicationQuit; closing client also releases the
    /// listening port.
    /// </summary>
    void SocketQuit()
    {
        //关闭线程
        if (thread != null)
        {
            thread.Abort();
            thread.Interrupt();
        }
        //最后关闭服务器
        if (client != null)
            client.Close();
    }
    void OnApplicationQuit()
    {
        SocketQuit();
    }
}
