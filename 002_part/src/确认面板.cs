/*
 * Provides a single shared dialog with confirm and cancel buttons. 打开面板 moves it to the centre,
 * stores the callbacks and sets the text, runs 打开面板时 on each open, and shows the buttons that
 * match 面板类型. Both buttons close the dialog by moving it off screen to (3000, 3000) and run their
 * stored callback. 面板事件 wraps a UnityEvent so it can be serialized.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class 面板事件
{
  public UnityEvent 事件;   
}

public class 确认面板 : MonoBehaviour
{
    public enum 面板类型
    {
        确认,
        取消,
        确认和取消
    }

    public static 确认面板 脚本;

    public Button 确认按钮;

    public Button 取消按钮;

    [SerializeField]
    public Text 标题;
    [SerializeField]
    public Text 内容;

    public UnityEvent 确认事件;

    public UnityEvent 取消事件 ;

    [SerializeField]
    public 面板事件 打开面板时;


    void Awake()
    {
        // The static handle is the last instance to run Awake.
        脚本 = this;
    }

    public void 确认()
    {
        关闭UI();
        // The callback is cleared before it fires, so a second click does nothing and the one a
        // reopening sets stays.
        if (确认事件 != null)
        {
            UnityEvent 事件 = 确认事件;
            确认事件 = null;
            事件.Invoke();
        }
    }

    public void 关闭UI()
    {
        transform.position = new Vector3(3000, 3000, 0);
    }

    public void 取消()
    {
        // The callback is invoked before it is cleared, the reverse of 确认, and only then is the
        // panel moved away.
        if (取消事件 != null)
        {
            取消事件.Invoke();
            取消事件 = null;
        }
        关闭UI();
    }

    public static void 打开(string 标题,string 内容,面板类型 类型, UnityEvent 确认 = null, UnityEvent 取消 = null)
    {
        脚本.打开面板(标题, 内容, 类型, 确认, 取消);
    }

    public void 打开面板(string 标题, string 内容, 面板类型 类型, UnityEvent 确认 = null, UnityEvent 取消 = null)
    {
        // Opening resets the position that 关闭UI moved off screen.
        transform.localPosition = Vector3.zero;
        确认事件 = 确认;
        取消事件 = 取消;
        打开面板(标题, 内容, 类型);
    }

    protected void 打开面板(string 标题,string 内容, 面板类型 类型)
    {
        if (打开面板时.事件 != null) {
            打开面板时.事件.Invoke();
        }

        this.标题.text = 标题;
        this.内容.text = 内容;

        // Both buttons are reset to visible first, so a previous hide doesn't carry over. 取消 hides
        // confirm and 确认 hides cancel.
        确认按钮.gameObject.SetActive(true);
        取消按钮.gameObject.SetActive(true);
        switch (类型)
        {
            default:
                break;
            case 面板类型.取消:
                确认按钮.gameObject.SetActive(false);
                break;
            case 面板类型.确认:
                取消按钮.gameObject.SetActive(false);
                break;
            case 面板类型.确认和取消:
                break;
        }
    }
}
