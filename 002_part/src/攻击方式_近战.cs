using UnityEngine;

public class 攻击方式_近战 : 攻击方式
{
    /// <summary>
    /// Knock-back plus damage on contact, filtered by faction tag so friendly hits are ignored.
    /// </summary>
    public 伤害参数类 伤害参数;
    private float 推力;
    private 阵营 阵营;
    public 攻击方式_近战(伤害参数类 val, float 推力)
    {
        伤害参数 = val;
        this.推力 = 推力;
        this.阵营 = val.阵营;
    }

    public void 攻击(Transform val)
    {
        // The player and allies (Player, 友方) hit enemies; 敌人 hits the player.
        if (阵营 == 阵营.友方 || 阵营 == 阵营.Player)
        {
            if (val.tag == "敌人")
            {
                计算(val);
                val.transform.GetComponent<敌人属性>().生命变化(伤害参数);
            }
        }
        else if(阵营 == 阵营.敌人)
        {
            if (val.tag == "Player")
            {
                计算(val);
                玩家状态.生命变化(伤害参数);
            }
        }


    }
    private void 计算(Transform item)
    {
        // Points from the target to the emitter; negating it pushes the target away.
        Vector3 半径矢量 = (伤害参数.发射器.position - item.position).normalized;

        Rigidbody 刚体 = item.GetComponent<Rigidbody>();
        // Requires a Rigidbody on the target; without one this throws before the damage is
        // applied.
        刚体.velocity += -半径矢量 * 推力;
    }


}
