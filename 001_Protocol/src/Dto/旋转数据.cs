/*
 * Stores 旋转速度 and 加速度 as integers scaled by 10000, with get and set pairs converting to and from
 * float. 判断一致 compares the two stored integers, treating two nulls as equal and a single null as
 * different.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 转动数据
    /// </summary>
    [Serializable]
    public class 旋转数据
    {
        /// <summary>
        /// 旋转速度
        /// </summary>
        public int 旋转速度;
        /// <summary>
        /// 加速度
        /// </summary>
        public int 加速度;



        public float get旋转速度()
        {
            return 旋转速度 / 10000f;
        }
        public void set旋转速度(float val)
        {
            // Truncates after scaling: set旋转速度(0.12345f) stores 1234, and get旋转速度 then gives
            // 0.1234.
            旋转速度 = (int)(val * 10000f);
        }


        public float get加速度()
        {
            return 加速度 / 10000f;
        }
        public void set加速度(float val)
        {
            加速度 = (int)(val * 10000f);
        }





        /// <summary>
        /// 判断数据是否发生了变化（变化返回false；相同返回true）
        /// </summary>
	    public static bool 判断一致(旋转数据 a, 旋转数据 b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else
            {
                if (a != null && b != null)
                {
                    if (a.旋转速度 == b.旋转速度 &&
                        a.加速度 == b.加速度)
                    {
                        return true;
                    }
                }
                // Reached for a single null argument, or when either scaled integer differs.
                return false;
            }
        }




    }
}
