using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 物体创建数据
    /// </summary>
    [Serializable]
    public class 物体创建数据 : 物体基础数据
    {
        /// <summary>
        /// 物体对象池的资源路径
        /// </summary>
        public string 路径;
        /// <summary>
        /// 物体的父物体计算组件物体ID
        /// </summary>
        public 物体信息 父物体;

    }
}
