/*
 * Defines the bullet-trait vocabulary: enums for fire, bullet, flight and collision kinds, plus
 * serializable trait records. Each record holds a level and a main value, and most also hold an
 * array of further values of the same enum. 子弹词条组 groups one record per kind so a whole bullet can
 * be edited in the inspector.
 */
using UnityEngine;
using System;

namespace 子弹模块
{
    [System.Serializable]
    public partial class 词条
    {
        public enum 发射类型
        {
            单一,
            连射,
            散射,
            近战
        }
        public enum 子弹类型
        {
            光弹,
            黑洞,
        }
        public enum 子弹飞行类型
        {
            推力,
            匀速,
        }
        public enum 子弹碰撞类型
        {
            碰撞无视,
            碰撞穿透,
            碰撞穿透并生成,
            碰撞结束,
            碰撞结束并生成
        }
    }

    [System.Serializable]
    public class 子弹_词条基础
    {
        /// <summary>
        /// Shared by every trait record through inheritance.
        /// </summary>
        public int 词条等级;
    }
    [System.Serializable]
    public class 子弹_发射类型词条 : 子弹_词条基础
    {
        /// <summary>
        /// One main value plus an array of further values of the same enum type; the same pattern
        /// repeats for bullet, flight and end-attachment records.
        /// </summary>
        public 词条.发射类型 主体现词条;
        public 词条.发射类型[] 词条组;
    }
    [System.Serializable]
    public class 子弹_子弹类型词条 : 子弹_词条基础
    {
        public 词条.子弹类型 主体现词条;
        public 词条.子弹类型[] 词条组;
    }
    [System.Serializable]
    public class 子弹_子弹飞行类型词条 : 子弹_词条基础
    {
        public 词条.子弹飞行类型 主体现词条;
        public 词条.子弹飞行类型[] 词条组;
    }    
    [System.Serializable]
    public class 子弹_子弹末端附加类型词条 : 子弹_词条基础
    {
        public 词条.子弹末端附加类型 主体现词条;
        public 词条.子弹末端附加类型[] 词条组;
    }

    [System.Serializable]
    public class 子弹_碰撞类型词条 : 子弹_词条基础
    {
        /// <summary>
        /// Collision records keep only a single value and have no array.
        /// </summary>
        public 词条.子弹碰撞类型 主词条;
    }
    [System.Serializable]
    public class 子弹词条组
    {
        public 子弹_发射类型词条 发射类型;
        public 子弹_子弹类型词条 子弹类型;
        public 子弹_子弹飞行类型词条 飞行类型;
        public 子弹_碰撞类型词条 碰撞类型;
        public 子弹_子弹末端附加类型词条 末端附加类型;
    }
}
