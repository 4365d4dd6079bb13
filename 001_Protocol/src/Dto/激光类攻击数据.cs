/*
 * Serializable pairing of a 物体基础数据 炮台 with a 物体信息 目标.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 激光类攻击数据
    /// </summary>
    [Serializable]
    public class 激光类攻击数据
    {
        public 物体基础数据 炮台;
        public 物体信息 目标;
    }
}
