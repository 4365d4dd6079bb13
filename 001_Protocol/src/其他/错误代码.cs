/*
 * Holds a public int code and description string, and builds a private lookup from numeric codes
 * to message text at construction.
 */
using System.Collections.Generic;

namespace Protocol.其他
{
    public class 错误代码
    {
        private Dictionary<int,string> 错误说明 = new Dictionary<int, string>();

        /// <summary>
        /// Not set by the constructor, so 代码 stays 0 and 说明 null until assigned.
        /// </summary>
        public int 代码;
        public string 说明;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each new entry needs a code not already
        /// listed.
        /// </summary>
        public 错误代码()
        {
            错误说明.Add(1, "玩家注册账号时,数据写入数据库失败");
            错误说明.Add(101, "玩家在获取城市数据中,客户端发送数据异常");
            错误说明.Add(102, "玩家在获取城市数据中,城市id 不存在");
            错误说明.Add(103, "玩家在获取城市数据中,查询的国家 不存在");
            错误说明.Add(104, "玩家在获取城市数据中,查询的玩家 不存在");
            错误说明.Add(105, "玩家在获取城市建筑数据中,城市并不数据该玩家");
        }
    }
}
