/*
 * Declares a bullet-spawning type that adds no members and takes everything from 子弹属性.
 */
using UnityEngine;

namespace 子弹模块
{
    public class 子弹生成 : 子弹属性
    {

    }
}
