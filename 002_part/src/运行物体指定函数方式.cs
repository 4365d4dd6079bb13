/*
 * Inspector record wrapping an array of 敌人死亡后_运行物体指定函数 entries to run.
 */
using UnityEngine;
[System.Serializable]
public struct 运行物体指定函数方式
{
    public 敌人死亡后_运行物体指定函数[] 运行函数;
}
