/// <summary>
/// Gameplay moments that can raise progress events: attacking, hitting, killing, being hit and
/// picking up items.
/// </summary>
public enum 事件类型
{
    发起攻击时, 攻击敌人成功时, 击杀敌人时, 受击时, 拾取道具
}
