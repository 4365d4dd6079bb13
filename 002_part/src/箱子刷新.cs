/*
 * Every 刷新间隔时间 seconds, spawns 刷新数量 chests under a shared "宝箱组" object. Each chest's type comes
 * from the weighted table, and it is placed at a random direction scaled by the arena radius read
 * from 限制活动范围.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct 宝箱刷新参数
{
    public int 刷新概率;
    public Transform 宝箱;
}

public class 箱子刷新 : MonoBehaviour
{
    [SerializeField]
    float 刷新间隔时间 = 10f;
    [SerializeField]
    限制活动范围 范围;
    [SerializeField]
    宝箱刷新参数[] 宝箱刷新;
    [SerializeField]
    int 刷新数量;

    Transform 父物体;

    // Start is called before the first frame update
    void Start()
    {
        父物体 = new GameObject("宝箱组").transform;
        // The first batch appears only after one full interval.
        InvokeRepeating("重复刷新", 刷新间隔时间, 刷新间隔时间);
    }

    void 重复刷新()
    {
        int 数量 = 刷新数量;
        // The weights are rebuilt in array order on every call, so the returned index points back
        // into 宝箱刷新.
        List<int> 概率组 = new List<int>();
        foreach(var 参数 in 宝箱刷新)
        {
            概率组.Add(参数.刷新概率);
        }
        while(数量 > 0)
        {
            数量--;
            int index = 工具.计算概率(概率组.ToArray());
            var dir = 工具.随机方向();
            Transform go = Instantiate(宝箱刷新[index].宝箱, dir * 范围.玩家范围限制, Quaternion.identity, 父物体);
            go.gameObject.SetActive(true);
        }
    }
}
