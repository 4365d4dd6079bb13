/*
 * Inspector record giving an attachment slot an icon and a tint color.
 */
using UnityEngine;
[System.Serializable]
public struct 武器图标数据
{
    public 配件部位 部位;
    public Sprite 图标;
    public Color32 颜色;
}
