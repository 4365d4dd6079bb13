/*
 * Inspector record pairing a block transform with a peak-height value the inspector limits to 0.5
 * to 1.
 */
using UnityEngine;

[System.Serializable]
public struct 生成区块方式
{
    [Range(0.5f, 1)]
    public float 波峰高度取值;
    public Transform 生成区块;
}
