/*
 * Settings and pause menu that opens and closes through the Animator bool 激活 and forwards each
 * control to 游戏设置 or the camera. Start syncs the controls to current state: the damage-display
 * toggle color, the highlighted quality and view buttons, and the music and effects sliders. 外观变化
 * draws a button group by making the chosen button non-interactable and tinting its text and image
 * 255,110,110 while resetting the others to white; the same tint marks damage display as on. The
 * other buttons resume, restart, return to the main menu or, after a confirmation panel, end the
 * run through 玩家状态.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class 设置菜单 : MonoBehaviour
{
    [SerializeField] private Transform 菜单 = null;
    [SerializeField] private Transform[] 画质按钮 = null;
    [SerializeField] private Transform[] 视野按钮 = null;
    [SerializeField] private Transform 音乐 = null;
    [SerializeField] private Transform 音效 = null;

    [SerializeField] Image 伤害显示开关 = null;

    Animator anim;
    void Start()
    {
        //伤害显示
        if (游戏设置.伤害显示)
        {
            伤害显示开关.color = new Color32(255, 110, 110, 255);
        }
        else
        {
            伤害显示开关.color = new Color32(255, 255, 255, 255);
        }

        // anim is set only when an Animator is present on this object; 打开UI and 关闭UI use it.
        if (transform.GetComponent<Animator>())
        {
            anim = transform.GetComponent<Animator>();
        }
        Transform 目标图形 = null;
        //按钮界面
        if (画质按钮.Length > 0)
        {
            foreach (var 按钮 in 画质按钮)
            {
                // Quality levels 0 and 1 select the button named 低, 2 and 3 select 中, 4 and up
                // select 高; e.g. level 3 picks 中.
                int 画质等级 = QualitySettings.GetQualityLevel();

                if (画质等级 < 2)
                {
                    if (按钮.name == "低")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }
                else if (画质等级 < 4)
                {
                    if (按钮.name == "中")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }
                else
                {
                    if (按钮.name == "高")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }

            }
            // 目标图形 stays null when no button name matches, and the appearance call then returns
            // without changes.
            按钮_画质按钮_外观变化(目标图形);
        }
        if (视野按钮.Length > 0)
        {
            foreach (var 按钮 in 视野按钮)
            {
                // Camera zoom below 8 selects 低, 8 up to 12 selects 中, 12 and above selects 高; a
                // zoom of 10 picks 中.
                float 视野 = 摄像机.当前相机缩放;

                if (视野 < 8)
                {
                    if (按钮.name == "低")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }
                else if (视野 < 12)
                {
                    if (按钮.name == "中")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }
                else
                {
                    if (按钮.name == "高")
                    {
                        目标图形 = 按钮;
                        break;
                    }
                }
            }
            按钮_视野按钮_改观变化(目标图形);
        }

        if (音乐)
        {
            音乐.Find("Slider").GetComponent<Slider>().value = 游戏设置.音乐音量;
        }
        if (音效)
        {
            音效.Find("Slider").GetComponent<Slider>().value = 游戏设置.音效音量;
        }

    }

    void Update()
    {

    }

    /// <summary>
    /// 外部调用事件-打开菜单
    /// </summary>
    public void 打开UI()
    {
        anim.SetBool("激活", true);
    }

    public void 关闭UI()
    {
        anim.SetBool("激活", false);
    }

    /// <summary>
    /// 画质按钮响应事件
    /// </summary>
    public void 按钮_画质按钮(int 等级)
    {
        // Only forwards the level; highlighting the pressed button is done separately by
        // 按钮_画质按钮_外观变化.
        游戏设置.切换画质(等级);
    }


    /// <summary>
    /// 按钮_伤害显示
    /// </summary>
    public void 按钮_伤害显示(Image image)
    {
        // Flips the setting and recolors the image passed in by the button, using the same on and
        // off colors as Start.
        游戏设置.伤害显示 = !游戏设置.伤害显示;

        if (游戏设置.伤害显示)
        {
            image.color = new Color32(255, 110, 110, 255);
        }
        else
        {
            image.color = new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// 按钮_修改分辨率
    /// </summary>
    /// <param name="下拉框"></param>
    public void 按钮_修改分辨率(Dropdown 下拉框)
    {
        // Index 0 sets 1920 by 1080, 1 sets 1280 by 720, 2 sets 640 by 400; any other index leaves
        // the resolution unchanged.
        switch (下拉框.value)
        {
            default:
                return;
            case 0:
                游戏设置.修改分辨率(1920, 1080, true);
                return;
            case 1:
                游戏设置.修改分辨率(1280, 720, true);
                return;
            case 2:
                游戏设置.修改分辨率(640, 400, true);
                return;
        }
    }

    public void 自杀结束游戏()
    {
        // The confirmation panel receives 自杀 as its confirm callback, so the run ends only when
        // the player confirms.
        UnityEvent 事件 = new UnityEvent();
        事件.AddListener(自杀);
        确认面板.打开("确认返回菜单", "确定终结自己结算游戏吗?", 确认面板.面板类型.确认和取消, 事件);
    }

    public void 自杀()
    {
        // The menu is closed before 游戏结束 runs.
        关闭UI();
        玩家状态.脚本.游戏结束();
    }

    /// <summary>
    /// 按钮_画质外观变化
    /// </summary>
    /// <param name="按钮"></param>
    public void 按钮_画质按钮_外观变化(Transform 按钮)
    {
        if (!按钮)
            return;
        外观变化(按钮, 画质按钮);
    }

    /// <summary>
    /// 按钮_视野按钮
    /// </summary>
    /// <param name="距离"></param>
    public void 按钮_视野按钮(int 距离)
    {
        // Sets the zoom that Start compares against 8 and 12 when choosing which view button to
        // highlight.
        摄像机.当前相机缩放 = 距离;
    }

    /// <summary>
    /// 按钮_视野按钮外观变化
    /// </summary>
    public void 按钮_视野按钮_改观变化(Transform 按钮)
    {
        if (!按钮)
            return;
        外观变化(按钮, 视野按钮);
    }

    void 外观变化(Transform 选中按钮, Transform[] 按钮组)
    {
        // Every button in the group is rewritten, so only 选中按钮 shows as selected when it belongs
        // to the group, and none does when it does not.
        foreach (var 按钮 in 按钮组)
        {
            if (按钮 == 选中按钮)
            {
                按钮.GetComponent<Button>().interactable = false;
                按钮.Find("Text").GetComponent<Text>().color = new Color32(255, 110, 110, 255);
                按钮.Find("Image").GetComponent<Image>().color = new Color32(255, 110, 110, 255);
            }
            else
            {
                按钮.GetComponent<Button>().interactable = true;
                按钮.Find("Text").GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                按钮.Find("Image").GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }
        }
    }

    /// <summary>
    /// 滑动条_音乐
    /// </summary>
    public void 滑动条_音乐()
    {
        float 百分比 = 音乐.Find("Slider").GetComponent<Slider>().value;
        // The percentage text truncates, e.g. a value of 0.456 shows 45%, while 设置音乐大小 receives
        // the raw value.
        音乐.Find("进度显示").Find("Text").GetComponent<Text>().text = (int)(百分比 * 100) + "%";
        游戏设置.设置音乐大小(百分比);
    }

    /// <summary>
    /// 滑动条_音效
    /// </summary>
    public void 滑动条_音效()
    {
        float 百分比 = 音效.Find("Slider").GetComponent<Slider>().value;
        音效.Find("进度显示").Find("Text").GetComponent<Text>().text = (int)(百分比 * 100) + "%";
        游戏设置.设置音效大小(百分比);
    }



    //继续游戏
    public void 按钮_继续游戏()
    {
        关闭UI();
    }
    //重新开始
    public void 按钮_重新开始()
    {
        // Each of these buttons closes the menu first, then hands off to 游戏设置.
        关闭UI();
        游戏设置.重新开始();
    }
    //返回菜单
    public void 按钮_返回菜单()
    {
        关闭UI();
        游戏设置.返回主菜单();
    }
}
