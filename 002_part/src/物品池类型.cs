/// <summary>
/// Item pool tiers, from the lowest grade through weapon, lottery machine, chest and chip pools.
/// </summary>
public enum 物品池类型
{
    最低级, 低级, 中级, 高级, 最高级,武器_低级,武器_中级,武器_高级,抽奖机,宝箱_武器,宝箱_道具,芯片
}
