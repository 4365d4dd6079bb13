/*
 * Serializable data holder whose time field defaults to the local clock at construction.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 动态数据
    {
        public DateTime time;
        public 动态数据()
        {
            time = DateTime.Now;
        }
    }
}
