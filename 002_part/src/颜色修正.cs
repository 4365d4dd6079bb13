/*
 * Inspector record grouping materials and sprite renderers with one shared color to apply to them.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct 颜色修正
{
    public Material[] 材质组;
    public SpriteRenderer[] 图片组;
    public Color32 颜色;
}
