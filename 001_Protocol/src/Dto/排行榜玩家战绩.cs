/*
 * Two serializable records: 排行榜数据_被动道具 pairs an id with a count, and 排行榜玩家战绩 bundles one 排行榜详细数据,
 * two int arrays and an array of those pairs.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 排行榜数据_被动道具
    {
        public int 道具id;
        public int 道具数量;

        public 排行榜数据_被动道具()
        {

        }

        public 排行榜数据_被动道具(int 道具id,int 道具数量)
        {
            this.道具id = 道具id;
            this.道具数量 = 道具数量;
        }
    }

    [Serializable]
    public class 排行榜玩家战绩
    {
        public 排行榜详细数据 数据;
        public int[] 武器列表;
        public int[] 僚机武器列表;
        public 排行榜数据_被动道具[] 被动道具;

        /// <summary>
        /// Leaves 数据 and all three arrays null.
        /// </summary>
        public 排行榜玩家战绩()
        {
        }

        /// <summary>
        /// Stores the given references as-is; the arrays are not copied, so later changes by the
        /// caller show through.
        /// </summary>
        public 排行榜玩家战绩(排行榜详细数据 数据 ,int[] 武器列表, int[] 僚机武器列表, 排行榜数据_被动道具[] 被动道具)
        {
            this.数据 = 数据;
            this.武器列表 = 武器列表;
            this.僚机武器列表 = 僚机武器列表;
            this.被动道具 = 被动道具;
        }
    }
}
