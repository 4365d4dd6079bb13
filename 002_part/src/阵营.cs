/// <summary>对战双方所处阵营</summary>
public enum 阵营
{
    Player, 敌人, 友方
}

/// <summary>
/// Item categories: passive items, active items, turrets and chips.
/// </summary>
public enum 道具种类
{
    被动道具,
    主动道具,
    炮台,
    芯片
}

/// <summary>
/// 代表角色结构特色，但是不限制装备哪些身体部件
/// </summary>
public enum 敌人种类_结构
{
    无特别,
    肉体,
    机械,
    能量体,
    护盾
}
/// <summary>
/// Attachment slot kinds that weapons are grouped by.
/// </summary>
public enum 配件部位
{
    通用, 攻击A, 支援, 功能, 医疗, 自动
}
