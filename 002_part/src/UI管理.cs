/*
 * Tracks at most one open panel in static state that any script can use, and shows or hides a
 * panel through its Animator bool "是否打开". Each frame reads Tab, Escape and debug keys, and freezes
 * time while a panel is open, except in 多人模式_无尽.
 */
using UnityEngine;

public class UI管理 : MonoBehaviour {
    public Animator 游戏内容界面;
    public Animator 菜单界面;
    public Animator 死亡界面;
    public Transform 作弊菜单;

    private static Animator 正在打开的界面;
    public static bool 是否打开UI;
    void Start () {
        是否打开UI = false;
        正在打开的界面 = null;
    }

    void Update () {
        打开界面();

        if (游戏设置.打开调试模式)
        {
            if (Input.GetKeyDown(KeyCode.B))
            {
                调试();
            }
        }

        // 是否打开UI is static, so a panel opened from another script, such as the death panel, pauses
        // the game in the same way.
        if (是否打开UI)
        {
            if (游戏设置.游戏模式 != 游戏模式.多人模式_无尽)
            {
                Time.timeScale = 0;
            }
        }
        else
        {
            Time.timeScale = 1;
        }
        
    }

    void 调试()
    {
        玩家状态.困难等级++;
    }

    void 打开界面()
    {
        if(Input.GetKeyDown(KeyCode.Tab))
        {
            打开UI界面(游戏内容界面);
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            //菜单界面 关  游戏内容界面 开  并且 不是死亡界面
            if(!是否打开UI)
            {
                打开UI界面(菜单界面);
            }
            else if(正在打开的界面 != 死亡界面)
            {
                关闭UI界面();
            }
        }
        if (游戏设置.打开调试模式)
        {
            if (Input.GetKeyDown(KeyCode.L))
            {
                // Any position other than exactly (2000,0,0) counts as shown, so the next L press
                // moves the menu to x 2000.
                if (作弊菜单.localPosition == new Vector3(2000, 0, 0))
                {
                    作弊菜单.localPosition = new Vector3(776, 0, 0);
                }
                else
                {
                    作弊菜单.localPosition = new Vector3(2000, 0, 0);
                }
            }
        }
    }
    
    public void 打开or关闭UI界面(Animator anim)
    {
        打开UI界面(anim);
        
    }

    public static void 打开UI界面(Animator anim)
    {
        
        // While a panel is up, a request for the same Animator closes it, and a request for a
        // different one is ignored.
        if (是否打开UI)
        {
            //如果想打开的界面是正在打开的界面
            if (anim == 正在打开的界面)
            {
                关闭UI界面();
            }
            return;
        }
        if (武器列表.脚本)
        {
            武器列表.脚本.刷新武器列表_默认数据();
        }
        是否打开UI = true;
        anim.SetBool("是否打开", true);
        正在打开的界面 = anim;

    }
    public static void 关闭UI界面()
    {
        if(!是否打开UI && 正在打开的界面 == null)
        {
            return;
        }
        是否打开UI = false;
        正在打开的界面.SetBool("是否打开",false);
        正在打开的界面 = null;
    }
    /// <summary>
    /// Closing first lets the death panel replace whatever panel is open, since 打开UI界面 ignores
    /// requests while another panel is up.
    /// </summary>
    public static void 打开死亡界面(Animator anim)
    {
        if (是否打开UI)
        {
            关闭UI界面();
        }
        打开UI界面(anim);
    }
    
}
