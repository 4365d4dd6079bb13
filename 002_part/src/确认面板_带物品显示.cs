/*
 * Adds a separate static handle to the confirm dialog, so this variant can be opened directly. It
 * passes only a confirm callback and leaves the cancel callback null.
 */
using UnityEngine;
using UnityEngine.UI;

public class 确认面板_带物品显示 : 确认面板
{
    private static 确认面板_带物品显示 自身;

    [SerializeField]
    private Text 物品标题;

    [SerializeField]
    private Transform 物品列表;

    [SerializeField]
    private GameObject 物品列表区域;

    private void Awake()
    {
        自身 = this;
    }

    public static void 打开(string 标题, string 内容, 确认面板.面板类型 类型, UnityEngine.Events.UnityEvent call = null)
    {
        自身.transform.localPosition = Vector3.zero;
        自身.打开面板(标题, 内容, 类型, call);
    }

}
