using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 物体函数数据
    /// </summary>
    [Serializable]
    public class 物体函数数据 : 物体基础数据
    {
        /// <summary>
        /// 函数名称
        /// </summary>
        public string 函数名称;
        /// <summary>
        /// 函数传参
        /// </summary>
        public object 数据;
    }
}
