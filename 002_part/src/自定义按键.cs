/// <summary>
/// Custom on-screen key bindings; interact is the only member.
/// </summary>
public enum 自定义按键
{
    交互
}
