/*
 * Turns this item's stack into wingmen. Each 生成僚机 call spawns the 僚机 prefab at the player while at
 * least one of ID is held. It passes this item's transform to the wingman's 初始化 and spends one
 * item. 僚机组 keeps the wingmen oldest first, and 销毁 empties that list before running 道具基础.销毁.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 道具_僚机 : 被动道具 {

    [SerializeField]
    private Transform 僚机;

    private Transform player;

    private int 已坠毁;
    private List<Transform> 僚机组 = new List<Transform>();

    void Start()
    {
        player = 玩家状态.Player;
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    private void 提升玩家属性()
    {

    }

    public void 生成僚机() {
        if (玩家状态.玩家道具.ContainsKey(ID)&&玩家状态.玩家道具[ID] > 0) {
            Transform 新僚机 = Instantiate(僚机, player.position + Vector3.up * 10, player.rotation);
            新僚机.SendMessage("初始化", transform, SendMessageOptions.DontRequireReceiver);
            新僚机.position = 玩家状态.Player.position;
            新僚机.gameObject.SetActive(true);
            新僚机.SetParent(null);
            僚机组.Add(新僚机);

            玩家状态.道具数量变化(ID,-1);
            刷新道具数量();
        }
    }

    /// <summary>
    /// While crash credits from 已坠毁僚机 remain, one credit and one item are spent. Otherwise the
    /// oldest wingman is destroyed, which needs 僚机组 to be non-empty.
    /// </summary>
    private void 删除僚机() {
        if (已坠毁 > 0) {
            已坠毁--;
            玩家状态.道具数量变化(ID, -1);
        }
        else {
            Transform 最早僚机 = 僚机组[0];
            僚机组.RemoveAt(0);
            Destroy(最早僚机.gameObject);
        }
    }

    public void 已坠毁僚机(int 数量) {
        已坠毁 += 数量;
    }

    public void 销毁() {
        while(僚机组.Count > 0) {
            僚机组.RemoveAt(0);
        }
        base.销毁();
    }

    public void 刷新描述()
    {

    }
}
