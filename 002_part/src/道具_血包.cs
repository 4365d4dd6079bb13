/*
 * On each enemy death, spawns an active copy of the 血包 prefab at the death position, healing 基础回血
 * plus 回血增加 per item.
 */
using UnityEngine;

public class 道具_血包 : 被动道具
{
    [SerializeField]
    Transform 血包;
    [SerializeField]
    int 基础回血 = 10;
    [SerializeField]
    int 回血增加 = 1;

    public void 事件(事件_敌人死亡类 e)
    {
        Transform 新血包 = Instantiate(血包);
        新血包.gameObject.SetActive(true);
        新血包.GetComponent<血包>().初始化(基础回血 + 回血增加 * (int)道具数量, e.坐标);
    }

    public void 刷新描述()
    {
        描述 = "  击杀敌人后掉落血包  \n ";
    }
}
