/*
 * Serializable reply carrying an int code plus two strings, built empty or from all three values.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 服务器返回信息
    {
        public int 响应代码;
        public string 标题;
        public string 信息;

        public 服务器返回信息()
        {

        }

        /// <summary>
        /// Copies each argument unchanged; the code's range is not checked.
        /// </summary>
        public 服务器返回信息(int 响应代码, string 标题, string 信息)
        {
            this.响应代码 = 响应代码;
            this.标题 = 标题;
            this.信息 = 信息;
        }
    }
}
