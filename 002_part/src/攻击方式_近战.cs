/*
 * Applies contact damage and knockback: allied or player-owned attackers hurt units tagged 敌人,
 * enemy attackers hurt the Player, and any other pairing does nothing.
 */
using UnityEngine;

public class 攻击方式_近战 : 攻击方式
{
    public 伤害参数类 伤害参数;
    private float 推力;
    private 阵营 阵营;
    public 攻击方式_近战(伤害参数类 伤害参数, float 推力)
    {
        this.伤害参数 = 伤害参数;
        this.推力 = 推力;
        this.阵营 = 伤害参数.阵营;
    }

    public void 攻击(Transform 目标)
    {
        // The player and allies (Player, 友方) hit enemies; 敌人 hits the player.
        if (阵营 == 阵营.友方 || 阵营 == 阵营.Player)
        {
            if (目标.tag == "敌人")
            {
                计算(目标);
                目标.transform.GetComponent<敌人属性>().生命变化(伤害参数);
            }
        }
        else if(阵营 == 阵营.敌人)
        {
            if (目标.tag == "Player")
            {
                计算(目标);
                玩家状态.生命变化(伤害参数);
            }
        }


    }
    /// <summary>
    /// Pushes the target straight away from the emitter by adding 推力 to its velocity; the target
    /// must carry a Rigidbody.
    /// </summary>
    private void 计算(Transform 目标)
    {
        Vector3 半径矢量 = (伤害参数.发射器.position - 目标.position).normalized;

        Rigidbody 刚体 = 目标.GetComponent<Rigidbody>();
        刚体.velocity += -半径矢量 * 推力;
    }


}
