/*
 * Stores enemy bonuses and scales base values by them. Attack and attack speed take percents,
 * while move speed multiplies a percent factor by a fraction factor, so 10 and 0.2 give ×1.1×1.2.
 */
using UnityEngine;

public class 敌人属性加成类
{
    //攻击力加成 百分比
    public float 攻击力加成;

    //移速加成, 一级百分比
    public float 移动加成_百分百;

    //移速加成, 二级总值
    public float 移速加成_总百分比;

    //攻击速度加成, 百分比
    public float 攻击速度加成;

    //是否自由移动
    public bool 是否自由移动 = true;

    //攻击力加成(%)
    public float 计算_攻击力(float 基础攻击力) => 基础攻击力 * (1f + 攻击力加成 / 100f);

    //移速加成
    public float 计算_移速(float 基础移速) => 基础移速 * (1f + 移动加成_百分百 / 100f) * (1f + 移速加成_总百分比);

    //攻击速度加成(%)
    public float 计算_攻击速度(float 基础攻击速度) => 基础攻击速度 * (1f + 攻击速度加成 / 100f);
}
