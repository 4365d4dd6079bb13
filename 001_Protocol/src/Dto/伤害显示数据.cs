/*
 * Extends 物体基础数据 with a 伤害参数类型 value, three integers and a 坐标数据 named 推力.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 伤害显示
    /// </summary>
    [Serializable]
    public class 伤害显示数据 : 物体基础数据
    {
        public 伤害参数类型 伤害类型;
        public int 伤害;
        public int 当前生命值;
        public int 最大生命值;
        public 坐标数据 推力;
    }
}
