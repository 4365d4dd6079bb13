using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 数据基类
    /// </summary>
    [Serializable]
    public class 数据基础
    {
        /// <summary>
        /// 信息
        /// </summary>
        public string 描述 = "";
        /// <summary>
        /// 回复（1、正常；2、STATIC法术未结算；3、玩家死亡拦截；4、非同步类攻击被拦截；5、出怪波次未开始）
        /// </summary>
        public int 响应 = 1;
    }
}
