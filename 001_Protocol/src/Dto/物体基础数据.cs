/*
 * Extends 物体信息 with optional 位置 and 旋转 coordinates and converts instances to and from a compact
 * binary form. 序列化 writes the three identity fields, then for each coordinate a presence flag
 * followed by its three scaled integers. 反序列化 reads that same sequence in the same order, so the
 * two methods must change together. Fields added by subclasses are not written.
 */
using System;
using System.IO;

namespace Protocol.Dto
{
	/// <summary>
	/// 物体的基础数据
	/// </summary>
	[Serializable]
    public class 物体基础数据 : 物体信息
	{
        /// <summary>
        /// 坐标
        /// </summary>
        public 坐标数据 位置;
        /// <summary>
        /// 旋转朝向
        /// </summary>
        public 坐标数据 旋转;


        



        

        

        /// <summary>
        /// 序列化（浮点数改整数传输）
        /// </summary>
        public static byte[] 序列化(object val)
        {
            物体基础数据 数据 = val as 物体基础数据;
            // Any argument that is not a 物体基础数据, including null, yields null instead of bytes.
            if (数据 == null) return null;

            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(数据.玩家ID);
            writer.Write(数据.物体ID);
            // The layout so far is int32, int32, int16: 10 bytes, little-endian as BinaryWriter
            // writes them.
            writer.Write(数据.物体类型);

            if (数据.位置 != null)
            {
                // A one-byte true flag precedes the 12 coordinate bytes. With both coordinates
                // present a message is 10+13+13 = 36 bytes; with neither it is 12.
                writer.Write(true);
                writer.Write(数据.位置.x);
                writer.Write(数据.位置.y);
                writer.Write(数据.位置.z);
            }
            else
            {
                writer.Write(false);
            }

            if (数据.旋转 != null)
            {
                writer.Write(true);
                writer.Write(数据.旋转.x);
                writer.Write(数据.旋转.y);
                writer.Write(数据.旋转.z);
            }
            else
            {
                writer.Write(false);
            }

            byte[] bytes = new byte[stream.Length];
            // GetBuffer returns the whole internal array, which can be longer than the data, so
            // only stream.Length bytes are copied out.
            Buffer.BlockCopy(stream.GetBuffer(), 0, bytes, 0, (int)stream.Length);

            writer.Close();
            stream.Close();

            return bytes;
        }
        /// <summary>
        /// 反序列化（还原浮点数）
        /// </summary>
        public static 物体基础数据 反序列化(byte[] data)
        {
            MemoryStream stream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(stream);

            物体基础数据 数据 = new 物体基础数据();
            数据.玩家ID = reader.ReadInt32();
            数据.物体ID = reader.ReadInt32();
            数据.物体类型 = reader.ReadInt16();

            // A false flag leaves 位置 null, mirroring the writer. Data shorter than this layout
            // makes the reader throw.
            if (reader.ReadBoolean())
            {
                数据.位置 = new 坐标数据();
                数据.位置.x = reader.ReadInt32();
                数据.位置.y = reader.ReadInt32();
                数据.位置.z = reader.ReadInt32();
            }

            if (reader.ReadBoolean())
            {
                数据.旋转 = new 坐标数据();
                数据.旋转.x = reader.ReadInt32();
                数据.旋转.y = reader.ReadInt32();
                数据.旋转.z = reader.ReadInt32();
            }

            reader.Close();
            stream.Close();

            return 数据;
        }
    }
}
