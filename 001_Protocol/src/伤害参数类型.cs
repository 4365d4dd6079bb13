using System;

/// <summary>
/// 伤害参数类型
/// The explicit values 0 to 4 keep each damage kind's number fixed even if entries are reordered.
/// </summary>
[Serializable]
public enum 伤害参数类型
{
    物理伤害 = 0,
    雷电伤害 = 1,
    火伤害 = 2,
    能量伤害 = 3,
    腐蚀伤害 = 4,
    无,
    普通,
    爆炸,
    脉冲,
    生物,
    磁性,
    毒素,
    反伤,
    固定伤害,
    飞行子弹攻击
}
