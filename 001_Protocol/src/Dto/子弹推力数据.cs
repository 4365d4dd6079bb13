/*
 * Extends 物体基础数据 with a float 推力. The constructor presets 物体类型 to 物体类型.子弹 (4).
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 同步子弹推力（无转发）
    /// </summary>
    [Serializable]
    public class 子弹推力数据 : 物体基础数据
    {
        /// <summary>
        /// 推力
        /// </summary>
        public float 推力;



        public 子弹推力数据()
        {
            物体类型 = Protocol.Dto.物体类型.子弹;
        }






    }
}
