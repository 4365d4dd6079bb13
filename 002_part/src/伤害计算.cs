/*
 * Carries the figures of one hit and scales raw damage to what a given enemy structure takes.
 * 伤害参数类 bundles the amount, the damage type, the launcher, initiator and target Transforms, the
 * side, and an optional check point. 计算 chooses a multiplier first by damage type, then by the
 * target's structure, and truncates the float result to an int.
 */
using UnityEngine;
//伤害参数类
public class 伤害参数类
{
    /// <summary>
    /// The raw amount before 计算 scales it.
    /// </summary>
    public int 伤害;
    public 伤害参数类型 类型;
    public Transform 发射器;
    public Transform 发起;
    public Transform 目标;
    /// <summary>
    /// Only the seven-argument constructor and the copy constructor set this. The six-argument one
    /// leaves the default Vector3.zero.
    /// </summary>
    public Vector3 判断点;
    public 阵营 阵营;

    public 伤害参数类(int 伤害, 伤害参数类型 类型, Transform 发射器, Transform 发起, Transform 目标, 阵营 阵营, Vector3 判断点)
    {
        this.伤害 = 伤害;
        this.类型 = 类型;
        this.发射器 = 发射器;
        this.发起 = 发起;
        this.目标 = 目标;
        this.阵营 = 阵营;
        this.判断点 = 判断点;
    }

    public 伤害参数类(int 伤害, 伤害参数类型 类型, Transform 发射器, Transform 发起, Transform 目标, 阵营 阵营)
    {
        this.伤害 = 伤害;
        this.类型 = 类型;
        this.发射器 = 发射器;
        this.发起 = 发起;
        this.目标 = 目标;
        this.阵营 = 阵营;
    }

    /// <summary>
    /// Shallow copy: the Transform references are shared with the source.
    /// </summary>
    public 伤害参数类(伤害参数类 伤害参数)
    {
        this.伤害 = 伤害参数.伤害;
        this.类型 = 伤害参数.类型;
        this.发射器 = 伤害参数.发射器;
        this.发起 = 伤害参数.发起;
        this.目标 = 伤害参数.目标;
        this.阵营 = 伤害参数.阵营;
        this.判断点 = 伤害参数.判断点;
    }
}
//伤害计算
public class 伤害计算
{
    /// <summary>
    /// Scales raw damage by the enemy structure. Float results are truncated toward zero, so 3 ×
    /// 0.25 gives 0 and 7 × 0.5 gives 3.
    /// </summary>
    public static int 计算(int 伤害, 敌人种类_结构 结构, 伤害参数类型 类型)
    {
        // Each matched case returns at once from the inner switch, so no later case ever sees a
        // changed value.
        int 当前伤害 = 伤害;
        switch (类型)
        {
            case 伤害参数类型.爆炸:
                switch (结构)
                {
                    case 敌人种类_结构.肉体:
                        // Explosions double against 肉体, so 10 becomes 20.
                        当前伤害 = 当前伤害 * 2;
                        return 当前伤害;
                    case 敌人种类_结构.机械:
                        // For example, 10 × 0.25 = 2.5, which truncates to 2.
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                    case 敌人种类_结构.能量体:
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                    case 敌人种类_结构.护盾:
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                }
                // An explosion against a structure with no case leaves the switch here and ends at
                // the final return.
                break;

            case 伤害参数类型.脉冲:
                switch (结构)
                {
                    case 敌人种类_结构.肉体:
                        当前伤害 *= 2;
                        return 当前伤害;
                    case 敌人种类_结构.机械:
                        // A multiplier of 1 returns the damage as it was, 10 stays 10.
                        当前伤害 = (int)(当前伤害 * 1f);
                        return 当前伤害;
                    case 敌人种类_结构.能量体:
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                    case 敌人种类_结构.护盾:
                        // For example, 10 × 0.5 gives 5, and 7 × 0.5 = 3.5 gives 3.
                        当前伤害 = (int)(当前伤害 * 0.5f);
                        return 当前伤害;
                }
                break;

            case 伤害参数类型.生物:
                switch (结构)
                {
                    case 敌人种类_结构.肉体:
                        当前伤害 = (int)(当前伤害 * 1f);
                        return 当前伤害;
                    case 敌人种类_结构.机械:
                        当前伤害 = (int)(当前伤害 * 1f);
                        return 当前伤害;
                    case 敌人种类_结构.能量体:
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                    case 敌人种类_结构.护盾:
                        当前伤害 = (int)(当前伤害 * 0.5f);
                        return 当前伤害;
                }
                break;

            case 伤害参数类型.磁性:
                switch (结构)
                {
                    case 敌人种类_结构.肉体:
                        当前伤害 = (int)(当前伤害 * 0.5f);
                        return 当前伤害;
                    case 敌人种类_结构.机械:
                        当前伤害 = (int)(当前伤害 * 0.5f);
                        return 当前伤害;
                    case 敌人种类_结构.能量体:
                        当前伤害 = (int)(当前伤害 * 0.25f);
                        return 当前伤害;
                    case 敌人种类_结构.护盾:
                        // Magnetic damage doubles only against 护盾; flesh and machines take half.
                        当前伤害 = 当前伤害 * 2;
                        return 当前伤害;
                }
                break;

            // Types or structures with no entry get the damage unchanged.
            default:
                break;
        }
        // This is the untouched input, because every scaled result returned earlier.
        return 伤害;
    }
}
