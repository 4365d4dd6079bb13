/*
 * Stores ID before the base 创建道具 reads it, registers for 触发事件 dispatch, then places the icon under
 * the 被动道具 panel.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class 被动道具 : 道具基础
{
    public void 创建道具(int ID)
    {
        this.ID = ID;
        Transform 父物体 = GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("道具显示").Find("被动道具");
        触发事件.注册道具事件(transform);
        创建道具(父物体);
    }
}
