using System;

namespace Protocol.Dto
{
    [Serializable]
    public class RoleTransformDto
    {
        /// <summary>
        /// 坐标x
        /// </summary>
        public float X;
        /// <summary>
        /// 坐标Y
        /// </summary>
        public float Y;
        /// <summary>
        /// 坐标Z
        /// </summary>
        public float Z;
        /// <summary>
        /// 方向X
        /// </summary>
        public float RX;
        /// <summary>
        /// 方向Y
        /// </summary>
        public float RY;
        /// <summary>
        /// 方向Z
        /// </summary>
        public float RZ;
        /// <summary>
        /// 动作
        /// </summary>
        public string 中文;




        
    }
}
