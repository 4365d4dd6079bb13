/*
 * Extends 排行榜基础数据 with four more serializable fields, so an instance carries the seven base fields
 * plus these.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 详情里用到的,点击后详细数据
    /// </summary>
    [Serializable]
    public class 排行榜详细数据: 排行榜基础数据
    {
        public int 困难等级;
        public int 困难进度;
        public int 金钱;
        public string 游戏版本;

        public 排行榜详细数据()
        {
        }

        /// <summary>
        /// Passes the first seven arguments to the base constructor, then assigns the remaining
        /// four, so all eleven fields are set in one call.
        /// </summary>
        public 排行榜详细数据(int id, string name, int 分数, int 游戏时间, 
            int 载具id, string 平台, int 游戏模式,
            int 困难等级,int 困难进度,int 金钱,string 游戏版本)
            :base(id,name,分数,游戏时间,载具id,平台,游戏模式)
        {
            this.困难等级 = 困难等级;
            this.困难进度 = 困难进度;
            this.金钱 = 金钱;
            this.游戏版本 = 游戏版本;
        }
    }
}
