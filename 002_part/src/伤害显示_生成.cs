/*
 * When damage display is enabled, gets a 伤害显示 instance of the UI/伤害显示 prefab through 物品缓存 and
 * shows the amount, type and position on it.
 */
using UnityEngine;

public static class 伤害显示_生成
{
    public static void 生成(int 伤害量, 伤害参数类型 类型, Vector3 pos)
    {
        if (!游戏设置.伤害显示)
            return;
        物品缓存.取_普通缓存组(Resources.Load("UI/伤害显示", typeof(Transform)) as Transform).GetComponent<伤害显示>().显示(伤害量, 类型, pos);
    }
}
