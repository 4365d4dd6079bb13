/*
 * Serializable record of an int, a DateTime and a string.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 赞助信息
    {
        public int 数值;
        public DateTime 日期;
        public string 留言;

        public 赞助信息(int 数值, DateTime 日期, string 留言)
        {
            this.数值 = 数值;
            this.日期 = 日期;
            this.留言 = 留言;
        }

        /// <summary>
        /// Parameterless form leaves 日期 at DateTime.MinValue and 留言 null.
        /// </summary>
        public 赞助信息()
        {
        }
    }
}
