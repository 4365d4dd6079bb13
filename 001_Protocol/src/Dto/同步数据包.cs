/*
 * Extends 数据基础 with an int 指定玩家ID and an array of 物体创建数据.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 同步数据包
    /// </summary>
    [Serializable]
    public class 同步数据包 : 数据基础
    {
        public int 指定玩家ID;
        public 物体创建数据[] 数据;
    }
}
