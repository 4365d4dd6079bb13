/*
 * Plain serializable record; fields stay at defaults (0, null) until assigned.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 反馈数据
    {
        public int 类型;
        public string 内容;
        public string 名称;
        public string 游戏版本;
    }
}
