/*
 * On every global game-start event, activates each object in 初始化_激活 and deactivates each object in
 * 初始化_停止. It then applies the entries whose mode equals 游戏设置.游戏模式, setting every object they list
 * to that entry's 状态.
 */
using UnityEngine;
using System.Collections.Generic;

public class 游戏模式管理UI : MonoBehaviour {

    [SerializeField]
    List<模式激活UI> 列表;

    [SerializeField]
    List<GameObject> 初始化_激活;
    [SerializeField]
    List<GameObject> 初始化_停止;

    void Start ()
    {
        游戏设置.开始游戏事件_全局事件.AddListener(开始游戏事件);
    }

    void 开始游戏事件()
    {
        foreach (var 物体 in 初始化_激活)  //这里激活但是自身Awake没有执行
        {
            物体.SetActive(true);
        }

        foreach (var 物体 in 初始化_停止)
        {
            物体.SetActive(false);
        }

        foreach (var 模式UI in 列表)
        {
            // Mode-specific states are applied last, so they override the two general lists.
            //只允许具体模式下改变物体的状态
            if (游戏设置.游戏模式 == 模式UI.模式)
            {
                // Several entries may share a mode; when two touch the same object, the later
                // entry wins.
                for (int i = 0; i < 模式UI.影响物体.Count; i++)
                {
                    模式UI.影响物体[i].SetActive(模式UI.状态);
                }
            }
        }
    }
}
