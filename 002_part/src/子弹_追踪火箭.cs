/// <summary>
/// Homing rocket of the 追击火箭 item; the item paces its launches by the rocket's 生命时间.
/// </summary>
public class 子弹_追踪火箭 : 子弹飞行_追踪
{
}
