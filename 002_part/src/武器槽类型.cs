/// <summary>
/// Weapon slot kinds: main weapon or wingman weapon.
/// </summary>
public enum 武器槽类型
{
    主武器, 僚机武器
}
