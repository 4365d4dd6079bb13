/// <summary>
/// What a weapon list is opened for: dropping, installing or selecting a weapon.
/// </summary>
public enum 武器列表用途
{
    丢弃, 安装武器, 选中
}
