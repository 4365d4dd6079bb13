/*
 * Carries one object's movement: the type, a direction, and speed, acceleration and top speed. The
 * three rates are stored as ints scaled by 10000 and read or written through float accessors. 判断一致
 * compares two instances field by field.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 物体移动数据
    /// </summary>
    [Serializable]
    public class 移动数据
    {
        public enum 移动类型
        {
            //平移
            平移,
            //插值平移
            插值,
            //沿自身朝向平移
            朝向移动,
        }

        public 移动类型 类型;
        public 坐标数据 移动方向;
        /// <summary>
        /// 移动速度
        /// </summary>
        public int 移动速度;
        /// <summary>
        /// 加速度
        /// </summary>
        public int 加速度;
        /// <summary>
        /// 最大移动速度
        /// </summary>
        public int 最大速度;

        public float get移动速度()
        {
            // Undoes the ×10000 scaling, so a stored 15000 reads back as 1.5.
            return 移动速度 / 10000f;
        }
        public void set移动速度(float val)
        {
            // The cast truncates toward zero, so 1.23456 stores 12345 and any value below 0.0001
            // stores 0.
            移动速度 = (int)(val * 10000f);
        }


        public float get加速度()
        {
            return 加速度 / 10000f;
        }
        public void set加速度(float val)
        {
            加速度 = (int)(val * 10000f);
        }


        public float get最大速度()
        {
            return 最大速度 / 10000f;
        }
        public void set最大速度(float val)
        {
            最大速度 = (int)(val * 10000f);
        }

























        /// <summary>
        /// 判断数据是否发生了变化（变化返回false；相同返回true）
        /// </summary>
	    public static bool 判断一致(移动数据 a, 移动数据 b)
        {
            // Two nulls count as the same; exactly one null falls through to false.
            if (a == null && b == null)
            {
                return true;
            }
            else
            {
                if (a != null && b != null)
                {
                    // Compares the stored ints, so float values that scale to the same int, such
                    // as 1.00001 and 1.00002, count as equal. The direction is checked by 坐标数据's
                    // own comparison.
                    if (a.类型 == b.类型 &&
                        a.移动速度 == b.移动速度 &&
                        a.加速度 == b.加速度 &&
                        a.最大速度 == b.最大速度 &&
                        坐标数据.判断一致(a.移动方向, b.移动方向))
                    {
                        return true;
                    }
                }
                return false;
            }
        }






    }
}
