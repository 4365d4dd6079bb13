/*
 * Gives the player one immunity chosen by 类型: a kinematic Rigidbody against knockback, or a
 * trigger Collider against collision. Start overrides the chosen flag, and 销毁 writes the saved
 * value back for the same 类型.
 */
using UnityEngine;

public class 道具_绝对抗性 : 被动道具//免疫击退
{
    /// <summary>
    /// Cached in Start and used again by 销毁, so 销毁 depends on Start having run on this instance.
    /// </summary>
    Transform player;
    /// <summary>
    /// One bool is enough because only the flag for the current 类型 is ever overridden.
    /// </summary>
    bool 原设置;

    public enum 抗性类型 { 免疫击退, 免疫碰撞 }
    [SerializeField]
    抗性类型 类型;

    /// <summary>
    /// Saves the player's original flag in 原设置 before overriding it, so 销毁 can put it back.
    /// </summary>
    private void Start()
    {
        player = 玩家状态.Player;
        switch (类型)
        {
            case 抗性类型.免疫击退:
                原设置 = player.GetComponent<Rigidbody>().isKinematic;
                player.GetComponent<Rigidbody>().isKinematic = true;
                break;
            case 抗性类型.免疫碰撞:
                原设置 = player.GetComponent<Collider>().isTrigger;
                player.GetComponent<Collider>().isTrigger = true;
                break;
            default:
                break;
        }
    }

    public void 刷新描述()
    {
        string 结果 = "";
        switch (类型)
        {
            case 抗性类型.免疫击退:
                结果 = "<color=#FF0000>免疫击退</color> \n ";
                break;
            case 抗性类型.免疫碰撞:
                结果 = "<color=#FF0000>免疫碰撞</color>\n ";
                break;
            default:
                break;
        }
        描述 = 结果;
    }

    /// <summary>
    /// Only the component matching 类型 is touched, mirroring the branch Start took.
    /// </summary>
    public void 销毁()
    {
        switch (类型)
        {
            case 抗性类型.免疫击退:
                player.GetComponent<Rigidbody>().isKinematic = 原设置;
                break;
            case 抗性类型.免疫碰撞:
                player.GetComponent<Collider>().isTrigger = 原设置;
                break;
            default:
                break;
        }
    }
}
