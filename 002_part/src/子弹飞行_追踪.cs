using UnityEngine;

/// <summary>
/// Homing bullet: flies along its up axis at 速度 and turns toward 目标 at 转向速度 degrees per second.
/// Without a target it takes the nearest one its side fights within 寻敌半径.
/// </summary>
public class 子弹飞行_追踪 : 子弹飞行基础
{
    [SerializeField] protected float 速度 = 8;
    [SerializeField] protected float 转向速度 = 180;
    [SerializeField] protected float 寻敌半径 = 10;
    [HideInInspector]
    public Transform 目标;
    自动寻敌 寻敌;

    /// <summary>
    /// Drops the target and searches again for what the bullet's side now fights (after a side change).
    /// </summary>
    public void 初始化()
    {
        寻敌 = null;
        目标 = null;
        寻找目标();
    }

    void 寻找目标()
    {
        if (寻敌 == null)
        {
            寻敌标签[] 标签 = new 寻敌标签[] { 寻敌标签.敌人 };
            if (伤害参数 != null && 伤害参数.阵营 == 阵营.敌人)
            {
                // The player is in the friendly list.
                标签 = new 寻敌标签[] { 寻敌标签.友方 };
            }
            寻敌 = new 自动寻敌(寻敌半径, 标签, transform);
        }
        目标 = 寻敌.寻找目标();
    }

    protected void Update()
    {
        if (!目标)
        {
            寻找目标();
        }
        if (目标)
        {
            物体相关处理.转向目标_角度(transform, 目标.position, 转向速度);
        }
        transform.position += transform.up * 速度 * Time.deltaTime;
    }
}
