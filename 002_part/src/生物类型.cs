/// <summary>
/// Creature kinds; summoned creatures are the only member.
/// </summary>
public enum 生物类型
{
    召唤物
}
