/*
 * Turret-chip modifier values with defaults, plus a merge that stacks a modifier onto a base and a
 * field-by-field copy.
 */
using UnityEngine;

// 基础结构
[System.Serializable]
public class 芯片强化参数
{
    public bool 自动寻敌;
    public float 自动寻敌半径;
    public float 攻击间隔百分百;
    public float 攻击力百分百;
    public int 攻击力固定值;

    public 芯片强化参数()
    {
        攻击间隔百分百 = 100;
        自动寻敌半径 = 10;
        攻击力百分百 = 100;
        攻击力固定值 = 0;
    }
    // 返回叠加后的强化 （Initial,userModify）
    public static 芯片强化参数 计算属性(芯片强化参数 自身, 芯片强化参数 修改值)
    {
        // 自身 is changed in place and returned, and 自动寻敌 can be switched on here but never off.
        if (修改值.自动寻敌)
        {
            自身.自动寻敌 = true;
        }

        // Subtracts the modifier's interval percent with a floor of 10: 100 minus 30 gives 70,
        // while 100 minus 95 gives 10.
        自身.攻击间隔百分百 -= 修改值.攻击间隔百分百;
        if (自身.攻击间隔百分百 < 10) 自身.攻击间隔百分百 = 10;

        // The radius adds and is clamped to 3..20, so 10 plus 15 gives 20.
        自身.自动寻敌半径 += 修改值.自动寻敌半径;
        if (自身.自动寻敌半径 < 3)
            自身.自动寻敌半径 = 3;
        if (自身.自动寻敌半径>20)
            自身.自动寻敌半径 = 20;
        自身.攻击力固定值 += 修改值.攻击力固定值;
        自身.攻击力百分百 += 修改值.攻击力百分百;
        return 自身;
    }

    // 拷贝属性
    public static void 克隆(芯片强化参数 自身, 芯片强化参数 目标)
    {
        自身.自动寻敌 = 目标.自动寻敌;
        自身.自动寻敌半径 = 目标.自动寻敌半径;
        自身.攻击间隔百分百 = 目标.攻击间隔百分百;
        自身.攻击力固定值 = 目标.攻击力固定值;
        自身.攻击力百分百 = 目标.攻击力百分百;
    }
}
