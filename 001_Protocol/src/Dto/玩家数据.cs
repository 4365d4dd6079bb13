using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 玩家数据
    {
        /// <summary>
        /// 玩家id
        /// </summary>
        public int 玩家ID;
        /// <summary>
        /// 载具ID
        /// </summary>
        public int 载具ID;


    }
}
