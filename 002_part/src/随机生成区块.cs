/*
 * Picks one block prefab for this spot from the 波峰 height at its position and instantiates it as a
 * child named after its block coordinate. It then moves itself under the shared 区块 container. If
 * no threshold lies below the height, nothing is spawned.
 */
using UnityEngine;

public class 随机生成区块 : MonoBehaviour
{
    [SerializeField]
    生成区块方式[] 区块划分;
    float 波峰高度;

    static Transform par;

    void Start()
    {
        if(!par)
        {
            par = GameObject.Find("区块").transform;
        }

        波峰高度 = 区块.计算波峰(transform.position);

        计算();

        transform.SetParent(par);
    }

    void 计算()
    {

        // 排序 sorts 区块划分 in place and returns that same array.
        生成区块方式[] 排序后 = 排序(区块划分);

        for (int i = 0; i < 排序后.Length; i++)
        {
            // The options are sorted highest threshold first, so the first one below the height
            // wins. For example, thresholds 0.6, 0.3 and 0 with a height of 0.4 pick the 0.3
            // entry.
            if (波峰高度 > 排序后[i].波峰高度取值)
            {
                Transform 新区块 = Object.Instantiate(排序后[i].生成区块, transform.position, transform.rotation);
                新区块.name = 区块.获取区块坐标(transform.position).ToString();
                新区块.SetParent(transform);
                return;
            }
        }
    }

    生成区块方式[] 排序(生成区块方式[] arr)
    {
        生成区块方式 temp;

        for (int i = 0; i < arr.Length - 1; i++)
        {
            for (int j = arr.Length - 1; j > i; j--)
            {
                if (arr[j].波峰高度取值 > arr[j - 1].波峰高度取值)
                {
                    temp = arr[j];
                    arr[j] = arr[j - 1];
                    arr[j - 1] = temp;
                }
            }
        }
        return arr;
    }


}
