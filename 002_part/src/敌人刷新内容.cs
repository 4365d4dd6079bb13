/*
 * Inspector record pairing an enemy transform with how many of it to spawn.
 */
using UnityEngine;

[System.Serializable]
public struct 敌人刷新内容
{
    public Transform 刷新目标;
    public int 刷新数量;
}
