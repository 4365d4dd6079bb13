/*
 * Keeps a ring of gear children orbiting the player, showing as many gears as the item count
 * allows. Start spreads the children evenly around the item, and 生成齿轮 then detaches the group and
 * shows the right number of gears. Update eases the group toward the player and spins it. A count
 * change reaches 刷新齿轮数 through 刷新道具数量. Because the group no longer belongs to this object,
 * OnDestroy has to destroy it separately.
 */
using UnityEngine;

public class 道具_齿轮 : 被动道具
{    
    [SerializeField] private Transform 齿轮组;

    Transform player;
    /// <summary>
    /// Set once in Start from the group's child count, and the upper limit for how many gears can
    /// show.
    /// </summary>
    int 最大齿轮数;

    // Start is called before the first frame update
    void Start()
    {                
        player = 玩家状态.Player;

        //计算齿轮的位置
        最大齿轮数 = 齿轮组.childCount;
        for (int i = 0; i < 最大齿轮数; i++)
        {
            // Integer division sets the spacing: with 6 children each is turned 60 degrees
            // further, so the children are placed at 0, 60, 120 degrees and so on.
            齿轮组.GetChild(i).RotateAround(transform.position, Vector3.forward, 360 / 最大齿轮数 * i);
        }
        //开始生成齿轮
        生成齿轮();
    }

    // Update is called once per frame
    void Update()
    {

        float 百分比 = 1;
        // Spin speed scales with the share of gears shown: at 3 of 6 the factor is 0.5, giving 72
        // instead of 144 degrees per second.
        if (道具数量 < 最大齿轮数)
        {
            百分比 = (float)道具数量 / (float)最大齿轮数;
        }
        if (齿轮组)
        {
            if (齿轮组)
            {
                // Multiplying by deltaTime and the standard frame rate makes the group close about
                // 20% of the gap per frame at that rate, whatever the actual frame rate.
                齿轮组.position = Vector3.Lerp(齿轮组.position, player.position, 0.2f * Time.deltaTime * 游戏设置.标准帧率);
            }

            齿轮组.RotateAround(player.position, Vector3.forward, 360 * Time.deltaTime * 0.4f * 百分比);
        }
    }

    #region 生成齿轮

    private void 生成齿轮()
    {
        齿轮组.gameObject.SetActive(true);
        // Detaching stops the gears inheriting this item's movement, which is why OnDestroy must
        // remove the group itself.
        齿轮组.SetParent(null);
        齿轮组.localPosition = Vector3.zero;

        刷新齿轮数();
    }

    private void 刷新齿轮数()
    {
        int 数量 = 0;
        // Clamps the visible count to the number of children, so at 9 items with 6 gears all 6
        // show and the rest are ignored.
        if (道具数量 > 最大齿轮数)
        {
            数量 = 最大齿轮数;
        }
        else
        {
            数量 = (int)道具数量;
        }
        for (int i = 0; i < 最大齿轮数; i++)
        {
            if (i < 数量)
            {
                齿轮组.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                齿轮组.GetChild(i).gameObject.SetActive(false);
            }

        }
    }
    #endregion

    public override void 刷新道具数量()
    {
        base.刷新道具数量();
        刷新齿轮数();        
    }

    public override void 刷新描述()
    {
        // The color tag relies on rich text in the description's display to show the count in red.
        描述 = "  在玩家身边生成 <color=#FF0000>" + 道具数量 + "</color>(最多" + 最大齿轮数 + "个) 齿轮,对碰撞到的敌人造成伤害 \n ";
    }

    public override void 销毁()
    {
        base.销毁();
    }

    private void OnDestroy()
    {
        if (齿轮组)
        {
            Destroy(齿轮组.gameObject);
        }
    }
}
