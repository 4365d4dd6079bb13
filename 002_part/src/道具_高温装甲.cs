/*
 * Parents a melee hitbox to the player, scaled 2% per item. Every 1.2 s it burns 1% of max life
 * per item from the player, and the hitbox deals triple that. Once life is at or below 5% of max,
 * the hitbox collider is switched off instead.
 */
using UnityEngine;

public class 道具_高温装甲 : 被动道具
{
    [SerializeField]
    Transform 攻击模块物体;

    Collider coll;
    Transform player;

    道具_高温装甲_近战伤害 近战伤害;

    // Start is called before the first frame update
    void Start()
    {
        player = 玩家状态.Player;
        近战伤害 = 攻击模块物体.GetComponent<道具_高温装甲_近战伤害>();
        刷新();
        攻击模块物体.SetParent(player);
        攻击模块物体.localPosition = Vector3.zero;
        InvokeRepeating("攻击", 1, 1.2f);
        // This is assigned after InvokeRepeating is set up, but the first 攻击 waits 1 s, so coll is
        // ready by then.
        coll = 攻击模块物体.GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    void 跟随()
    {
        Vector3 自身位置 = 攻击模块物体.position - new Vector3(0, 0, 攻击模块物体.position.z);
        Vector3 召唤物位置 = player.position - new Vector3(0, 0, player.position.z);
        攻击模块物体.position = Vector3.Lerp(自身位置, 召唤物位置, 0.8f * Time.deltaTime * 游戏设置.标准帧率);
    }

    void 攻击()
    {
        int 最大生命 = (int)玩家状态.最大生命;
        // With max life 1000 and 1 item, 10 life is burned and 30 damage dealt, only while life is
        // above 50.
        if (最大生命*0.05f < (int)玩家状态.生命)
        {
            int 伤害 = (int)(最大生命 * 0.01f * (int)道具数量);
            玩家状态.生命变化_最终(new 伤害参数类(伤害, 伤害参数类型.飞行子弹攻击, null, null, null, 阵营.Player));
            近战伤害.攻击(伤害*3);
        }
        else
        {
            coll.enabled = false;
        }
    }


    public void 刷新道具数量()
    {
        base.刷新道具数量();
        // Rescales the hitbox whenever the item count changes.
        刷新();
    }

    void 刷新()
    {
        float 比例 = 1 + (int)道具数量 * 0.02f;
        攻击模块物体.localScale = Vector3.one * 比例;
    }

    public void 销毁()
    {
        Destroy(攻击模块物体.gameObject);
        base.销毁();
    }

    private void OnDestroy()
    {
        // Unity's overloaded null check skips this when 销毁 has already destroyed the hitbox.
        if(攻击模块物体!=null)
        {
            Destroy(攻击模块物体.gameObject);
        }
    }

    public void 刷新描述()
    {
        描述 = " 每秒消耗<color=#FF0000>" + (int)玩家状态.最大生命 * 0.01f * (int)道具数量 + "生命值</color>(道具数量)*最大生命值 * 0.01),并对范围内的敌人造成该数值的3倍伤害 ";
    }
}
