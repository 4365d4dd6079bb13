/*
 * Extends 物体基础数据 with a 移动数据 and a 旋转数据, and compares two instances by those two parts only. 判断一致
 * returns true when both arguments are null, or when both parts match through their own 判断一致.
 * Inherited fields are not compared.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 动作数据
    /// </summary>
    [Serializable]
    public class 动作数据 : 物体基础数据
    {
        public 移动数据 动作_移动;
        public 旋转数据 动作_旋转;




        /// <summary>
        /// 判断数据是否发生了变化（变化返回false；相同返回true）
        /// </summary>
	    public static bool 判断一致(动作数据 a, 动作数据 b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else
            {
                if (a != null && b != null)
                {
                    if (移动数据.判断一致(a.动作_移动, b.动作_移动) &&
                        旋转数据.判断一致(a.动作_旋转, b.动作_旋转))
                    {
                        return true;
                    }
                }
                // Reached when exactly one argument is null or when either part comparison returns
                // false.
                return false;
            }
        }































    }
}
