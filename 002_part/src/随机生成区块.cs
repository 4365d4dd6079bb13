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

        // The new array is overwritten right away; 排序 sorts 区块划分 in place and returns that same
        // array.
        生成区块方式[] temp = new 生成区块方式[区块划分.Length];

        temp = 排序(区块划分);

        // After the descending sort, the first threshold below the peak height wins, so one zone
        // at most is spawned, the one with the highest threshold passed.
        for (int i = 0; i < temp.Length; i++)
        {
            if (波峰高度 > temp[i].波峰高度取值)
            {
                Transform tempt = Object.Instantiate(temp[i].生成区块, transform.position, transform.rotation);
                // The spawned zone is named after its zone coordinate string, which other code
                // reads back as a key.
                tempt.name = 区块.获取区块坐标(transform.position).ToString();
                tempt.SetParent(transform);
                return;
            }
        }
    }

    /// <summary>
    /// Bubble sort, highest 波峰高度取值 first.
    /// </summary>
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
