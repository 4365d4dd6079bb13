/*
 * Skill contract that returns its button script and performs the skill, plus the enum for key
 * slots (the skill modes are in 技能按钮's file).
 */
using UnityEngine;
public interface I技能基础
{
    技能按钮 get技能脚本();
    void 使用技能();
}

public enum 技能按键类型
{
    机型技能一, 其他
}
