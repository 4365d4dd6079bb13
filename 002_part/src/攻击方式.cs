/*
 * Holds the damage parameters for an attack. In multiplayer, it disables itself on objects whose
 * sync component belongs to another player.
 */
using UnityEngine;
using 客户端;
public class 攻击方式: MonoBehaviour
{
    public 伤害参数类 伤害参数;

    public void 设置子弹伤害(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
    }

    public void Awake()
    {
        if (多人游戏控制模块.脚本.玩家ID > 0)
        {
            物体网络同步组件 物体网络同步组件 = transform.GetComponent<物体网络同步组件>();
            if (物体网络同步组件!=null && 物体网络同步组件.玩家ID != 多人游戏控制模块.脚本.玩家ID)
            {
                enabled = false;
            }
        }
    }
}
