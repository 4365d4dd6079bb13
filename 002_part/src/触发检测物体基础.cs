/*
 * Shared tag check for trigger components: 触发判断 is true only for a non-null object whose tag
 * equals the name of a listed label.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 触发检测物体都继承此类，此类用于构建触发物体的标签及添加程序触发的添加方法
/// </summary>
public class 触发检测物体基础 : MonoBehaviour
{
    [SerializeField]
    List<可交互物体标签> 触发标签;
    public bool 触发判断(Transform 物体)
    {
        foreach (var 标签 in 触发标签)
        {
            if (物体 != null && 标签.ToString() == 物体.tag)
            {
                return true;
            }
        }
        return false;
    }

}
