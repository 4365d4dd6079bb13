/*
 * Extends 数据基础 with a single string field, 游戏版本.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 游戏验证
    /// </summary>
    [Serializable]
    public class 游戏验证信息 : 数据基础
    {
        public string 游戏版本;
    }
}
