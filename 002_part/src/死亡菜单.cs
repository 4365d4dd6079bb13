/*
 * Death menu that closes itself and the UI when a game starts, and offers return-to-menu and
 * restart, each closing the UI first.
 */
using UnityEngine;

public class 死亡菜单 : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        游戏设置.开始游戏事件_全局事件.AddListener(开始游戏事件);
	}

    void 开始游戏事件()
    {
        GetComponent<Animator>().SetBool("是否打开", false);
        UI管理.关闭UI界面();
    }

    public void 返回菜单()
    {
        UI管理.关闭UI界面();
        游戏设置.返回主菜单();
    }

    public void 重新开始()
    {
        UI管理.关闭UI界面();
        游戏设置.重新开始();
    }
}
