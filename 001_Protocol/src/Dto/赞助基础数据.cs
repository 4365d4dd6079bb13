/*
 * Serializable base record of an id, a name, an int and a string.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 赞助基础数据
    {
        public int id;
        public string 名称;
        public int 数值;
        public string 留言;

        /// <summary>
        /// Sole constructor: with no parameterless one, callers and subclasses must supply all four
        /// values.
        /// </summary>
        public 赞助基础数据(int id, string 名称, int 数值, string 留言)
        {
            this.id = id;
            this.名称 = 名称;
            this.数值 = 数值;
            this.留言 = 留言;
        }
    }
}
