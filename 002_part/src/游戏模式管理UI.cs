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
        // Objects are switched on first and off second; an object in both lists ends up inactive.
        foreach (var item in 初始化_激活)  //这里激活但是自身Awake没有执行
        {
            item.SetActive(true);
        }

        foreach (var item in 初始化_停止)
        {
            item.SetActive(false);
        }

        foreach (var item in 列表)
        {
            // Mode-specific states are applied last, so they override the two general lists.
            游戏模式 当前模式 = 游戏设置.游戏模式;
            //只允许具体模式下改变物体的状态
            if (当前模式 == item.模式)
            {
                for (int i = 0; i < item.影响物体.Count; i++)
                {
                    item.影响物体[i].SetActive(item.状态);
                }
            }
        }
    }
}
