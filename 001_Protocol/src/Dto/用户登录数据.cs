/*
 * Serializable record of an int UID and two strings, constructed empty or from all three values.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 用户登录数据
    /// </summary>
    [Serializable]
    public class 用户登录数据
    {
        public int UID;
        public string 账号;
        public string 密码;

        public 用户登录数据()
        {

        }

        /// <summary>
        /// Stores 密码 exactly as passed; nothing here hashes or transforms it.
        /// </summary>
        public 用户登录数据(int UID, string 账号, string 密码)
        {
            this.UID = UID;
            this.账号 = 账号;
            this.密码 = 密码;
        }
    }
}
