/*
 * Holds three coordinates as integers scaled by 10000, so they travel as whole numbers. The get
 * and set pairs convert between that fixed-point form and float. 判断一致 compares the stored
 * integers, so values that are equal after scaling count as the same.
 */
using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 坐标数据
    /// </summary>
    [Serializable]
    public class 坐标数据
    {
        /// <summary>
        /// x 
        /// </summary>
        public int x;
        /// <summary>
        /// y
        /// </summary>
        public int y;
        /// <summary>
        /// z
        /// </summary>
        public int z;



        public 坐标数据()
        {

        }
        /// <summary>
        /// Unlike setX and the other setters, this constructor truncates without scaling. new
        /// 坐标数据(1.5f, 0, 0) stores x as 1, which getX reads back as 0.0001.
        /// </summary>
        public 坐标数据(float x, float y, float z)
        {
            this.x = (int)x;
            this.y = (int)y;
            this.z = (int)z;
        }



        public float getX()
        {
            return x / 10000f;
        }
        public void setX(float val)
        {
            // Truncates toward zero after scaling: setX(1.23456f) stores 12345 and getX returns
            // 1.2345. Values beyond roughly ±214748 do not fit an int.
            x = (int)(val * 10000f);
        }

        public float getY()
        {
            return y / 10000f;
        }
        public void setY(float val)
        {
            y = (int)(val * 10000f);
        }

        public float getZ()
        {
            return z / 10000f;
        }
        public void setZ(float val)
        {
            z = (int)(val * 10000f);
        }



        /// <summary>
        /// 判断数据是否发生了变化（变化返回false；相同返回true）
        /// </summary>
	    public static bool 判断一致(坐标数据 a, 坐标数据 b)
        {
            if (a == null && b == null){
                return true;
            }else{
                if (a!=null && b != null){
                    if (a.x == b.x && a.y == b.y && a.z == b.z){
                        return true;
                    }
                }
                return false;
            }
        }

























    }
}
