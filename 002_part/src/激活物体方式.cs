/*
 * Inspector record holding a group of transforms that are activated together.
 */
using UnityEngine;

[System.Serializable]
public struct 激活物体方式
{
    public Transform[] 物体;
}
