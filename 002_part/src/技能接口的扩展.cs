/*
 * Static skill fields plus a generic 飞 extension for I技能基础 that only logs.
 */
using UnityEngine;

public static class 技能接口的扩展
{
    public static 技能按钮 技能脚本;
    public static Sprite 技能图片;

    public static void 飞<T>(this T 飞实例) where T : I技能基础
    {
        Debug.Log("测试");
    }

}
