/// <summary>
/// Enums for building, block and single-building spawn kinds; 普通建筑 is fixed at zero.
/// </summary>
public enum 建筑类型
{
    普通建筑 = 0
}
public enum 区块类型
{
    普通区块, 特殊区块1
}
public enum 单个建筑生成类型
{
    非必要的, 必要的
}
