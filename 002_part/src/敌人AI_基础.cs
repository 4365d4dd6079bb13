using UnityEngine;

/// <summary>
/// Shared enemy base: finds a target, falls back to the player and despawns when far from the
/// player.
/// </summary>
public class 敌人AI_基础 : MonoBehaviour
{
    public float 寻敌半径 = 7;
    public float 寻敌频率 = 0.5f;
    public float 过远自动销毁 = 50;
    protected bool 是否自由移动 = true;
    protected 敌人属性 属性;
    protected Transform 目标;
    protected 自动寻敌 寻敌;
    public 寻敌标签[] 标签 = new 寻敌标签[] { 寻敌标签.Player, 寻敌标签.友方 };
    float 减速幅度;
    /// <summary>
    /// Subclasses call this from Start; it schedules the despawn check after 5 s and then every 3
    /// s, plus periodic target searches.
    /// </summary>
    protected void 初始化()
    {
        属性 = transform.GetComponent<敌人属性>();
        目标 = 玩家状态.Player;
        寻敌 = new 自动寻敌(寻敌半径, 标签, transform);
        InvokeRepeating("自动销毁", 5, 3);
        // Invoked by name, so this string has to match the method below.
        InvokeRepeating("自动寻敌", 0, 寻敌频率);
    }
    void 自动寻敌()
    {
        目标 = 寻敌.寻找目标();
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
    }
    void 自动销毁()
    {
        int boss距离 = 0;
        // In defence mode the despawn distance grows by 999, so enemies there are in practice
        // kept.
        if (游戏设置.游戏模式 == 游戏模式.防御模式)
        {
            boss距离 = 999;
        }
        // A distance of 0 or less turns the despawn check off.
        if (过远自动销毁 > 0 && 玩家状态.Player && Vector3.Distance(transform.position, 玩家状态.Player.position) > 过远自动销毁 + boss距离)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Hit by a slowing bullet: 移速 drops by 幅度 (0-1) of itself for 时间 s; a new slow replaces the old.
    /// </summary>
    public void 被减速(float 幅度, float 时间)
    {
        // Read here rather than through 属性, which subclasses only set in their Start.
        敌人属性 自身属性 = GetComponent<敌人属性>();
        CancelInvoke("解除减速");
        自身属性.移速 += 减速幅度;
        减速幅度 = 自身属性.移速 * 幅度;
        自身属性.移速 -= 减速幅度;
        Invoke("解除减速", 时间);
    }
    void 解除减速()
    {
        GetComponent<敌人属性>().移速 += 减速幅度;
        减速幅度 = 0;
    }
    bool 控制中;
    /// <summary>
    /// Hit by a stunning bullet: free movement stops for 时间 s. A stop the AI made itself is left alone.
    /// </summary>
    public void 被控制(float 时间)
    {
        if (是否自由移动)
        {
            是否自由移动 = false;
            控制中 = true;
        }
        if (控制中)
        {
            CancelInvoke("解除控制");
            Invoke("解除控制", 时间);
        }
    }
    void 解除控制()
    {
        控制中 = false;
        是否自由移动 = true;
    }
}
