/*
 * Drives the game-mode menu by turning button choices into the static 游戏设置.游戏模式 and, for
 * multiplayer, into NetManager connections. Single-player buttons only record a mode. The server
 * and host paths set 多人模式_无尽 first and then connect: by room number through the input panel, by
 * asking NetManager to create a room, or by starting a local GameServer and connecting to
 * loopback. Update watches NetManager.Instance.IP and unlocks the LAN join button once an address
 * has been found.
 */
using 客户端;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Protocol.Code;
using Protocol.Dto;
using GameServer;


public class 游戏模式选择菜单 : MonoBehaviour
{
    [SerializeField]
    private Animator anim;

    [SerializeField]
    public 面板事件 载具选择返回;

    [SerializeField]
    private Button 模式选择_加入游戏;
    [SerializeField]
    private CanvasGroup 模式选择_加入游戏_画布;

    private Text 局域网_加入游戏_描述;

    private void Awake()
    {
        // The caption lookup needs the child path 描述/Text under the button, so it runs only when
        // the button is assigned.
        if (模式选择_加入游戏)
        {
            局域网_加入游戏_描述 = 模式选择_加入游戏.transform.Find("描述").Find("Text").GetComponent<Text>();
        }
    }
    public void 打开UI()
    {
        anim.SetBool("模式选择UI", true);
    }

    public void 关闭UI()
    {
        anim.SetBool("模式选择UI", false);
    }

    public void 按钮_选择模式(int i)
    {
        // Indexes with no case, such as 0 or 7, keep 无尽模式, and 2 sets it again. For example, i = 3
        // stores 防御模式.
        游戏模式 模式 = 游戏模式.无尽模式;
        if (i == 1)
        {
            模式 = 游戏模式.冒险模式;
        }
        if(i == 2)
        {
            模式 = 游戏模式.无尽模式;
        }

        if(i == 3)
        {
            模式 = 游戏模式.防御模式;
        }

        if(i == 4)
        {
            模式 = 游戏模式.自定义模式;
        }

        if(i == 5)
        {
            模式 = 游戏模式.无尽梦魇;
        }

        if(i == 6)
        {
            模式 = 游戏模式.多人模式_无尽;
        }

        游戏设置.游戏模式 = 模式;
    }
    public void 按钮_服务器_加入游戏()
    {
        // Cancelling the input panel runs 载具选择返回.事件, and 加入服务器 is given to receive the entered
        // text.
        输入消息面板.脚本.打开面板("请输入服务器房间号","",确认面板.面板类型.确认和取消,加入服务器,载具选择返回.事件);
    }

    public void 加入服务器(string 房间号)
    {
        // The mode is set before parsing, so non-numeric input such as "abc" leaves multiplayer
        // mode set and sends nothing.
        游戏设置.游戏模式 = 游戏模式.多人模式_无尽;
        服务器房间信息 信息 = new 服务器房间信息();
        if (int.TryParse(房间号, out 信息.房间号))
        {
            NetManager.Instance.连接服务器(NetManager.服务器IP);
            NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, new SocketMsg(OpCode.游戏模块, 玩家操作.加入服务器房间, 信息));
        }
    }
    public void 按钮_服务器_创建房间()
    {
        游戏设置.游戏模式 = 游戏模式.多人模式_无尽;
        NetManager.Instance.服务器_连接服务器并创建房间();
    }

    public void 按钮_创建主机()
    {
        局域网广播.Instance.开始广播状态(局域网广播.状态.服务端);
        GameServer.Program.启动服务器();
        游戏设置.游戏模式 = 游戏模式.多人模式_无尽;
        NetManager.Instance.连接服务器("127.0.0.1");
    }

    public void 按钮_加入房间()
    {
        游戏设置.游戏模式 = 游戏模式.多人模式_无尽;
        // With no discovered address, the typed text goes to NetManager.Instance.连接服务器 instead of
        // a saved IP.
        if (NetManager.Instance.IP == "")
        {
            输入消息面板.脚本.打开面板("请输入目标IP", "", 确认面板.面板类型.确认和取消, NetManager.Instance.连接服务器, 载具选择返回.事件);
            return;
        }
        NetManager.Instance.连接服务器();
    }

    public void 按钮_返回()
    {
        关闭UI();
    }

    private void Update()
    {
        if (模式选择_加入游戏)
        {
            if (NetManager.Instance.IP == "")
            {
                局域网_加入游戏_描述.text = "搜索不到局域网房间,可手动输入IP";
            }
            else
            {
                模式选择_加入游戏.interactable = true;
                模式选择_加入游戏_画布.alpha = 1;
                // Clearing the field makes the outer check fail from now on, so the button is
                // unlocked only once.
                模式选择_加入游戏 = null;
                局域网_加入游戏_描述.text = "加入游戏";
            }

        }
    }

}
