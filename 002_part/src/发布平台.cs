/// <summary>
/// Shared enums for release platform, enemy spawn placement and target-search tags.
/// </summary>
public enum 发布平台
{
    PC, 安卓
}
public enum 敌人刷新方式
{
    固定位置 , 随机位置
}
public enum 寻敌标签
{
    Player, 友方, 敌人, 建筑
}
