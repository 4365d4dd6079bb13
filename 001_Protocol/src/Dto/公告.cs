using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 公告: the notice text the server sends.
    /// </summary>
    [Serializable]
    public class 公告
    {
        public string 内容;
    }
}
