using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 物体道具的创建
    /// </summary>
    [Serializable]
    public class 物体创建数据_道具箱 : 物体创建数据
    {
        /// <summary>
        /// 该物体管理脚本的字段
        /// </summary>
        public int 道具ID;
    }
}
