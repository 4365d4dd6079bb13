using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 物体信息
    /// </summary>
    [Serializable]
    public class 物体信息
    {
        /// <summary>
        /// 物体所属玩家
        /// </summary>
        public int 玩家ID;
        /// <summary>
        /// 物体ID
        /// </summary>
        public int 物体ID;
        /// <summary>
        /// 物体类型
        /// </summary>
        public short 物体类型;
    }
}
