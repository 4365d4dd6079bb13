/*
 * Places up to 刷新数量 lottery machines at random points inside this object's area, keeping each at
 * least 间隔 from earlier ones. It then destroys the spawner object after 0.1 s. Each machine is
 * given the item pool 物品池 and parented under a shared container.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 挂在地图区块的中心点并从中心点开始刷新物体
/// 可以设置范围，生成物体的数量，生成物体的间隔
/// </summary>
public class 地图区块_抽奖机刷新 : MonoBehaviour
{
    [SerializeField]
    Transform 抽奖机;
    [SerializeField]
    int 刷新数量;
    [SerializeField]
    float 间隔;

    [SerializeField]
    物品池类型 物品池;

    /// <summary>
    /// This field is static, so the container lookup runs only while it is unset, and every spawner
    /// shares the result.
    /// </summary>
    static Transform par;

    void Start()
    {
        if(!par)
        {
            par = GameObject.Find("场景组件").transform.Find("特殊建筑").Find("抽奖机");
        }


        List<Vector2> 已刷新坐标 = new List<Vector2>();

        // The world scale doubles as the area size. A scale of 20×10 centred at (0,0) gives x in
        // −10..10 and y in −5..5.
        float half_x = transform.lossyScale.x / 2;
        float half_y = transform.lossyScale.y / 2;
        Vector3 center = transform.position;
        for (int n = 0; n < 刷新数量; n++)
        {
            for (int i = 0; i < 10; i++)
            {
                bool 允许刷新 = true;
                Vector2 坐标 = new Vector2(Random.Range(center.x - half_x, center.x + half_x), Random.Range(center.y - half_y, center.y + half_y));

                for (int j = 0; j < 已刷新坐标.Count; j++)
                {
                    if (Vector2.Distance(坐标, 已刷新坐标[j]) < 间隔)
                    {
                        允许刷新 = false;
                        break;
                    }
                }

                if (允许刷新)
                {
                    已刷新坐标.Add(坐标);

                    生成抽奖机(坐标);
                    break;
                }
            }
        }

        Destroy(gameObject, 0.1f);
    }


    void 生成抽奖机(Vector2 坐标)
    {
        Vector3 刷新坐标 = new Vector3(坐标.x, 坐标.y, 0);
        Transform 新抽奖机 = Object.Instantiate(抽奖机);
        新抽奖机.position = 刷新坐标;
        新抽奖机.GetComponent<抽奖机>().设置属性(物品池);

        新抽奖机.SetParent(par);
    }


}
