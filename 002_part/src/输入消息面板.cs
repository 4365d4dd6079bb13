using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

/// <summary>
/// 输入消息面板
/// </summary>
public class 输入消息面板 : 确认面板
{
    /// <summary>
    /// Text-entry version of the confirmation panel; the callback receives the typed text.
    /// </summary>
    public static 输入消息面板 脚本;

    public System.Action<string> 确认事件;

    //InputField
    public UnityEngine.UI.InputField inputField;
    private void Awake()
    {
        脚本 = this;
    }

    /// <summary>
    /// 打开提示消息面板
    /// </summary>
    /// <param name="标题"></param>
    /// <param name="内容"></param>
    /// <param name="类型"></param>
    /// <param name="确认"></param>
    /// <param name="取消"></param>
    public  void 打开面板(string 标题,string 内容,面板类型 类型, Action<string> 确认= null, UnityEvent 取消 =null)
    {
        确认事件 = 确认;
        取消事件 = 取消;
        // Cleared on every opening so text from a previous use is never passed on.
        inputField.text = "";

        脚本.transform.localPosition = Vector3.zero;//提到面前运行
        base.打开面板(标题, 内容, 类型);
    }

    /// <summary>
    /// 按钮绑定方法
    /// </summary>
    public  void 确认()
    {
        关闭UI();
        if (确认事件 != null)
        {       
            // Callback is cleared before its one use so a second confirm press does nothing and
            // the one a reopening sets stays.
            Action<string> 事件 = 确认事件;
            确认事件 = null;     
            事件(inputField.text);
        }
    }
}
