/*
 * Immutable record of one level's number, experience needed for the next level, life and shield.
 */
using UnityEngine;

public class 玩家升级类 {
    public int 等级 { get; private set; }
    public int 下一等级所需经验 { get; private set; }
    public int 生命 { get; private set; }
    public int 护盾 { get; private set; }

    public 玩家升级类(int 等级, int 下一等级所需经验, int 生命, int 护盾)
    {
        this.等级 = 等级;
        this.下一等级所需经验 = 下一等级所需经验;
        this.生命 = 生命;
        this.护盾 = 护盾;
    }

}
