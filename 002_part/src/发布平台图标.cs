/*
 * Inspector record linking a release platform to its icon sprite.
 */
using UnityEngine;

[System.Serializable]
public struct 发布平台图标
{
    public 发布平台 平台;
    public Sprite 图标;
}
