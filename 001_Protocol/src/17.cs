using System;

/// <summary>
/// 伤害参数类型
/// </summary>
[Serializable]
public enum 伤害参数类型
{
    物理伤害,
    雷电伤害,
    火伤害,
    能量伤害,
    腐蚀伤害
}
