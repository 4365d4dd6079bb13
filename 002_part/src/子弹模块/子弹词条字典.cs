/*
 * Holds inspector tables that map bullet types and end-attachment types to transforms, reachable
 * anywhere through a static reference.
 */
using System;
using UnityEngine;
using static 子弹模块.词条;

namespace 子弹模块
{
    public class 子弹词条字典 : MonoBehaviour
    {
        public static 子弹词条字典 脚本;
        public 词条对应物体_子弹类型[] 子弹类型;
        public 词条对应物体_末端附加类型[] 末端附加类型;
        public void Awake()
        {
            // Whichever instance runs Awake last becomes the static reference.
            脚本 = this;
        }
        public void 添加发射类型()
        {
        }
    }
    [System.Serializable]
    public struct 词条对应物体_子弹类型
    {
        public 子弹类型 类型;
        public Transform 物体;
    }
    [System.Serializable]
    public struct 词条对应物体_末端附加类型
    {
        public 子弹末端附加类型 类型;
        public Transform 物体;
    }
}
