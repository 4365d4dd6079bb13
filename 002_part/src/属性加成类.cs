/*
 * Holds a character's base stats plus fixed and percentage modifiers, and folds them into final
 * values written to the 玩家状态 members. Callers adjust the public modifier fields, then call 计算玩家属性
 * to recompute everything at once. Percent fields are whole numbers scaled by 0.01, and each bonus
 * or reduction is its own factor, so they multiply rather than add. Regeneration reads 玩家状态.最大生命
 * and 最大护盾, so those are assigned first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class 属性加成类  {
    //生命
    public int 生命_基础 { get; private set; }
    public int 生命_加成_固定= 0;
    public int 生命_加成_百分百 = 0;
    public int 生命_减少_百分百 = 0;

    //护盾
    public int 护盾_基础 { get; private set; }
    public int 护盾_加成_固定 = 0;
    public int 护盾_加成_百分百 = 0;
    public int 护盾_减少_百分百 = 0;

    //移动速度
    public float 移动速度_基础 { get; private set; }
    public int 移动速度_加成_百分百 = 0;
    public int 移动速度_减少_百分百 = 0;
    public int 移动速度_最大_百分比 = 0;

    //回复
    public int 生命回复_固定 = 0;
    public int 生命回复_最大生命百分百 = 0;
    public int 护盾回复_固定 = 0;
    public int 护盾回复_最大护盾百分百 = 0;

    //攻击力
    public float 攻击力_基础;
    public int 攻击力_加成_百分百 = 0;
    public int 攻击力_减少_百分百 = 0;


    //能量
    public int 最大能量_基础 { get; private set; }
    public int 最大能量_固定值 = 0;
    public int 最大能量_百分百 = 0;
    public int 最大能量_总百分百 = 0;


    public int 能量生成_基础 { get; private set; }
    public int 能量生成_固定值 = 0;
    public int 能量生成_百分百 = 0;
    public int 能量生成_总百分百 = 0;

    public int 生命回复率_百分百 = 0;
    public int 生命回复率_总百分百 = 0;

    //抗性
    public int 伤害免疫 = 0;
    public int 攻速_百分百 = 0;
    public int 攻速_总百分百 = 0;


    public 属性加成类(int 生命_基础,int 护盾_基础,float 移动速度_基础,float 攻击力_基础,int 基础最大能量,int 基础能量生成) {


        this.生命_基础 = 生命_基础;
        this.护盾_基础 = 护盾_基础;
        this.移动速度_基础 = 移动速度_基础;
        this.攻击力_基础 = 攻击力_基础;
        this.最大能量_基础 = 基础最大能量;
        this.能量生成_基础 = 基础能量生成;
    }

    public void 计算玩家属性() {
        玩家状态.最大生命 = (ObscuredInt)计算生命();
        玩家状态.最大护盾 = (ObscuredInt)计算护盾();
        玩家状态.移动速度 = (ObscuredFloat)计算移动速度();
        玩家状态.生命回复 = (ObscuredInt)计算生命回复();
        玩家状态.护盾回复 = (ObscuredInt)计算护盾回复();
        玩家状态.攻击力加成 = (ObscuredFloat)计算攻击力加成();
        玩家状态.伤害免疫 = (ObscuredFloat)计算伤害免疫();
        玩家状态.最大能量 = (ObscuredInt)计算最大能量();
        玩家状态.能量生成 = (ObscuredInt)计算能量生成();
        玩家状态.生命回复率 = (ObscuredFloat)计算生命回复率();
        玩家状态.攻击速度 = (ObscuredFloat)计算攻击速度();

    }

    private int 计算生命() {
        // A reduction of 100% or more pins max life at 1 instead of letting the formula reach zero
        // or go negative.
        if (生命_减少_百分百 >= 100) {
            return 1;
        }
        // Example: base 100, fixed 20, +50%, -20% gives 120 × 1.5 × 0.8 = 144, truncated to int.
        return (int)((生命_基础 + 生命_加成_固定) * (1 + 生命_加成_百分百 * 0.01f) * (1 - 生命_减少_百分百 * 0.01f));
    }

    private int 计算护盾() {
        // Unlike life, a full reduction drops the shield to 0.
        if (护盾_减少_百分百 >= 100) {
            return 0;
        }
        return (int)((护盾_基础 + 护盾_加成_固定) * (1 + 护盾_加成_百分百 * 0.01f) * (1 - 护盾_减少_百分百 * 0.01f));
    }

    private float 计算移动速度() {
        // 移动速度_最大_百分比 acts as a second bonus factor; the result is floored at 0.
        float 最终移动速度 = 移动速度_基础 * (1 + 移动速度_加成_百分百 * 0.01f) * (1+ 移动速度_最大_百分比 * 0.01f)*(1 - 移动速度_减少_百分百 * 0.01f);
        if (最终移动速度 < 0) {
            最终移动速度 = 0;
        }
        return 最终移动速度;
    }


    private int 计算生命回复() {
        // Example: fixed 5 plus 10% of a max life of 200 gives 5 + 20 = 25.
        return 生命回复_固定 + (int)(((int)玩家状态.最大生命) * 生命回复_最大生命百分百 * 0.01f);
    }

    private int 计算护盾回复() {
        return 护盾回复_固定 + (int)(((int)玩家状态.最大护盾) * 护盾回复_最大护盾百分百 * 0.01f);
    }

    private float 计算攻击力加成() {
        float 最终攻击力 = 攻击力_基础 * (1 + 攻击力_加成_百分百 * 0.01f) * (1 - 攻击力_减少_百分百 * 0.01f);
        // Attack is floored at 0.1 however large the reduction.
        if (最终攻击力 < 0.1f) {
            return 0.1f;
        }
        return 最终攻击力;
    }

    private float 计算伤害免疫()
    {
        int 伤害免疫修正 = 伤害免疫;

        // Clamped to 0–100 and returned as a fraction, so 35 becomes 0.35.
        if (伤害免疫 >= 100)
        {
            伤害免疫修正 = 100;
        }
        if (伤害免疫 <= 0)
        {
            伤害免疫修正 = 0;
        }

        return 伤害免疫修正 * 0.01f;
    }
    private int 计算最大能量() {
        // Example: (50 + 10) × 1.2 × 1.5 = 108.
        return (int)((最大能量_基础 + 最大能量_固定值) *(1+ 最大能量_百分百 * 0.01f) * (1 + 最大能量_总百分百 * 0.01f));
    }

    private int 计算能量生成() {
        int 能量生成_最终 = (int)((能量生成_基础 + 能量生成_固定值) *(1+ 能量生成_百分百 * 0.01f) * (1+ 能量生成_总百分百 * 0.01f));
        if (能量生成_最终 < 0) {
            能量生成_最终 = 0;
        }

        return 能量生成_最终;
    }

    private float 计算生命回复率() {
        // Returns a multiplier that is 1 with no modifiers; 20 and 50 give 1.2 × 1.5 = 1.8.
        return (1 + 生命回复率_百分百 * 0.01f) * (1 + 生命回复率_总百分百 * 0.01f);
    }

    private float 计算攻击速度() {
        return 1 * (1f + 攻速_百分百 / 100f) * (1 + 攻速_总百分百 / 100f);
    }



    }
