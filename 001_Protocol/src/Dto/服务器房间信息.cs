/*
 * Extends 数据基础 with two integers, 房间号 and 房间密码.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 服务器传递数据
    /// </summary>
    [Serializable]
    public class 服务器房间信息 : 数据基础
    {
        public int 房间号;
        public int 房间密码;
    }
}
