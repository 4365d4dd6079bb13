/// <summary>
/// Icon display choices for interactive objects; the chest tiers below run from lowest to highest
/// rarity.
/// </summary>
public enum 图标显示类型
{
    无, Boss图标, 友方图标
}
public enum 宝箱等级类型
{
    低级, 普通, 史诗, 传说
}
