/*
 * Inspector record pairing a target transform with a replacement name and icon.
 */
using UnityEngine;

[System.Serializable]
public struct 刷怪内容
{
    public string 新名称;
    public Sprite 新图标;
    public Transform 目标;
}
