/*
 * The one codec of the socket layer, used by the embedded server (BelveVik.ClientPeer) and the client
 * (客户端.ClientPeer) alike. A packet is an int32 length followed by that many bytes of message; a
 * message is OpCode and SubCode as int32, then the Value through the BinaryFormatter (absent when
 * the Value is null), so receivers get back the same types they cast to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

public static class EncodeTool
{
    /// <summary>
    /// 构造包: 包头(int32 长度) + 包尾(数据)
    /// </summary>
    public static byte[] EncodePacket(byte[] data)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                bw.Write(data.Length);
                bw.Write(data);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// 接收: 读取连接上的数据直到断开或关闭, 每个完整的包交给 收到包
    /// </summary>
    public static void Receive(Socket socket, Action<byte[]> 收到包)
    {
        List<byte> dataCache = new List<byte>();
        byte[] buffer = new byte[8192];
        try
        {
            while (true)
            {
                int count = socket.Receive(buffer);
                if (count <= 0)
                    break;
                for (int i = 0; i < count; i++)
                    dataCache.Add(buffer[i]);
                byte[] packet;
                while ((packet = DecodePacket(dataCache)) != null)
                    收到包(packet);
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    /// <summary>
    /// 解析包: 从缓存里取出一个完整的包的数据, 不够一个包时返回 null
    /// </summary>
    public static byte[] DecodePacket(List<byte> dataCache)
    {
        if (dataCache.Count < 4)
            return null;
        int length = dataCache[0] | dataCache[1] << 8 | dataCache[2] << 16 | dataCache[3] << 24;
        if (dataCache.Count - 4 < length)
            return null;
        byte[] data = dataCache.GetRange(4, length).ToArray();
        dataCache.RemoveRange(0, 4 + length);
        return data;
    }

    /// <summary>
    /// 消息类转换成字节数组
    /// </summary>
    public static byte[] EncodeMsg(BelveVik.SocketMsg msg)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(msg.OpCode);
            bw.Write(msg.SubCode);
            if (msg.Value != null)
            {
                bw.Flush();
                new BinaryFormatter().Serialize(ms, msg.Value);
            }
            bw.Flush();
            return ms.ToArray();
        }
    }

    /// <summary>
    /// 字节数组转换成消息类 (客户端.SocketMsg 也是 BelveVik.SocketMsg, 两端共用)
    /// </summary>
    public static 客户端.SocketMsg DecodeMsg(byte[] data)
    {
        using (MemoryStream ms = new MemoryStream(data))
        {
            BinaryReader br = new BinaryReader(ms);
            客户端.SocketMsg msg = new 客户端.SocketMsg();
            msg.OpCode = br.ReadInt32();
            msg.SubCode = br.ReadInt32();
            if (ms.Position < ms.Length)
            {
                msg.Value = new BinaryFormatter().Deserialize(ms);
            }
            return msg;
        }
    }
}
