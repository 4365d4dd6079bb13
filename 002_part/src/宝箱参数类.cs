/// <summary>
/// One chest level: its cost in materials, the item pools it drops from and its picture.
/// </summary>
public class 宝箱参数类
{
    public 宝箱等级类型 等级 { get; private set; }
    public int 花费材料 { get; private set; }
    public 物品池类型[] 物品池组 { get; private set; }
    /// <summary>
    /// Resources path of the chest sprite, one per level.
    /// </summary>
    public string 图片地址 { get; private set; }

    public 宝箱参数类(宝箱等级类型 等级, int 花费材料, 物品池类型[] 物品池组)
    {
        this.等级 = 等级;
        this.花费材料 = 花费材料;
        this.物品池组 = 物品池组;
        图片地址 = "Texture/UI/宝箱/" + 等级;
    }
}
