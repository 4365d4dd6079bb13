/*
 * Deep-copies an object by serializing it with BinaryFormatter into a memory stream, reading it
 * back and casting it to T; every type in the object graph must be marked serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace 客户端
{
    public static class ObjectExtension
    {
        /// <summary>
        /// 对象深拷贝
        /// </summary>
        /// <typeparam name="T">拷贝的对象类型</typeparam>
        /// <param name="objSource">拷贝的对象</param>
        /// <returns></returns>
        public static T CopyObject<T>(this object objSource)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objSource);
                // Deserialize reads from the current position, which is at the end after writing,
                // so the stream has to be rewound first.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
