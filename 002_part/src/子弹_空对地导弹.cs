/// <summary>
/// The carrier boss's missile: the launcher hands it its 目标 and it homes on it.
/// </summary>
public class 子弹_空对地导弹 : 子弹飞行_追踪
{
}
