/*
 * Turret component that supplies damage data and, once mounted in a 武器槽, keeps charging its 能量消耗
 * against the slot's or the player's energy generation while copying their attack speed. Start
 * first builds the damage data, then finds the parent slot.
 */
using UnityEngine;
public class 炮台基础 : MonoBehaviour {
    public 阵营 阵营;
    public 伤害参数类型 类型;
    public Transform 子弹;
    public Transform 目标;
    private Vector3 初始旋转;

    public int 伤害 = 10;//炮台伤害
    public int 能量消耗 = 2;//炮台使用的能量
    public bool 启用 = true;
    public float 攻击速度 = 1;
    public 武器槽 槽;
    protected void Start() {
        获取伤害参数类();
        获取属性();
    }
    public 伤害参数类 获取伤害参数类() {
        初始旋转 = transform.eulerAngles;
        InvokeRepeating("强制2D", 0, 0.5f);
        return new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, 目标, 阵营);
    }

    void 强制2D() {
        物体相关处理.强制2D(transform);
    }

    void 获取属性() {
        if (transform.parent != null) {
            槽 = transform.parent.GetComponent<武器槽>();
        }
        // Runs once at once, then every 游戏设置.属性刷新频率 seconds; each run subtracts 能量消耗 from whatever
        // the fixed energy value holds at that moment.
        设置属性();
        InvokeRepeating("设置属性", 游戏设置.属性刷新频率, 游戏设置.属性刷新频率);
    }

    void 设置属性() {
        if (槽 == null) { return; }
        // Player-owned slots charge the global player bonus; any other slot charges its own 属性.加成.
        if (槽.类型 == 武器槽类型.主武器) {
            var 原值 = 玩家状态.玩家属性加成.能量生成_固定值;
            玩家状态.玩家属性加成.能量生成_固定值 = 原值 - 能量消耗;
            攻击速度 = 玩家状态.攻击速度;
        } else {
            var 原值 = 槽.属性.加成.能量生成_固定值;
            槽.属性.加成.能量生成_固定值 = 原值 - 能量消耗;
            攻击速度 = 槽.属性.攻击速度;
        }
    }

    public void 初始化() {

    }

}
