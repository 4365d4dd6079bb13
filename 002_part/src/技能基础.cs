using UnityEngine;

/// <summary>
/// Base of every skill: the skill bar button it drives, its icon and its description.
/// </summary>
public abstract class 技能基础 : MonoBehaviour, I技能基础
{
    public Sprite 技能图片;
    public string 技能描述;

    protected 技能按钮 技能脚本;

    public abstract 技能按钮 get技能脚本();
    public abstract void 使用技能();
}
