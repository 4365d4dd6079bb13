/// <summary>
/// The explicit values 0 to 4 keep each damage kind's number fixed even if entries are reordered.
/// </summary>
public enum 伤害参数类型
{
    物理伤害 = 0,
    雷电伤害 = 1,
    火伤害 = 2,
    能量伤害 = 3,
    腐蚀伤害 = 4,
}
