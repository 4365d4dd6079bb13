/*
 * Extends 数据基础 with a single integer field, 困难等级.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 控制难度信息
    /// </summary>
    [Serializable]
    public class 困难等级信息 : 数据基础
    {
        public int 困难等级;
    }
}
