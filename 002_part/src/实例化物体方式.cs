/*
 * Inspector record naming an object to instantiate and a transform used as its position reference.
 */
using UnityEngine;

[System.Serializable]
public struct 实例化物体方式
{
    public Transform 物体;
    public Transform 坐标参照;
}
