/*
 * Skill contract that returns its button script and performs the skill, plus enums for skill modes
 * and key slots.
 */
using UnityEngine;
public interface I技能基础
{
    技能按钮 get技能脚本();
    void 使用技能();
}

public enum 技能模式类型
{
    冷却模式, 充能模式, 持续模式
}
public enum 技能按键类型
{
    机型技能一, 其他
}
