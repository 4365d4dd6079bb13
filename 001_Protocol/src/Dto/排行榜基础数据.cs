/*
 * Serializable base record that 排行榜详细数据 extends, filled either field by field after the
 * parameterless constructor or all at once by the seven-argument constructor.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 排行榜显示的基础数据
    /// </summary>
    [Serializable]
    public class 排行榜基础数据
    {
        public int id;
        public string name;
        public int 分数;
        public int 游戏时间;
        public int 载具id;
        public string 平台;
        public int 游戏模式;

        /// <summary>
        /// Leaves every field at its default: 0 for the ints, null for the strings.
        /// </summary>
        public 排行榜基础数据()
        {
        }

        /// <summary>
        /// Copies each argument unchanged, with no range or null checks.
        /// </summary>
        public 排行榜基础数据(int id, string name, int 分数, int 游戏时间, int 载具id, string 平台, int 游戏模式)
        {
            this.id = id;
            this.name = name;
            this.分数 = 分数;
            this.游戏时间 = 游戏时间;
            this.载具id = 载具id;
            this.平台 = 平台;
            this.游戏模式 = 游戏模式;
        }

    }
}
