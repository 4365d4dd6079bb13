/*
 * On each enemy death, spawns an active copy of the 能量包 prefab at the death position, worth 基础
 * plus 增加 per item.
 */
using UnityEngine;

public class 道具_能量包 : 被动道具
{
    [SerializeField]
    Transform 能量包;
    [SerializeField]
    int 基础 = 10;
    [SerializeField]
    int 增加 = 1;

    public void 事件(事件_敌人死亡类 e)
    {
        Transform 新能量包 = Instantiate(能量包);
        新能量包.gameObject.SetActive(true);
        新能量包.GetComponent<能量包>().初始化(基础 + 增加 * (int)道具数量, e.坐标);
    }

    public void 刷新描述()
    {
        描述 = "  击杀敌人后掉落能量包  \n ";
    }
}
