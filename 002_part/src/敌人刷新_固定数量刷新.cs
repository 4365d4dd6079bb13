/*
 * Spawns a fixed roster of enemies once the shared difficulty level reaches this component's
 * threshold, spreads them evenly over a set time, then destroys its own object. Start waits for a
 * player ID, sums the roster into 总数 and settles the position mode before the coroutine starts,
 * and the coroutine reads that total for its per-spawn delay. A static helper places a single
 * enemy just off the view around the player for other callers.
 */
using System.Collections;
using UnityEngine;

public class 敌人刷新_固定数量刷新 : MonoBehaviour
{
    [SerializeField]
    private 敌人刷新内容[] 内容;

    [SerializeField]
    private int 困难等级;

    [SerializeField]
    private float 时间内刷完;

    [SerializeField]
    private 敌人刷新方式 方式;

    [SerializeField]
    private Transform[] 固定刷新位置;

    private Transform 敌人组;

    private int 总数;

    /// <summary>
    /// Picks a point on the border of a box around the player. The box is 摄像机比例 times the
    /// orthographic size, padded by 4/3 units. One axis is slid randomly across the full width
    /// while the other stays at the edge, and half the time the whole offset is subtracted instead
    /// of added. Example: size (8,4.5) gives b=(9.33,5.83), and sliding x might give (-3,5.83).
    /// </summary>
    public static Transform 刷新敌人_随机(Transform 怪物)
    {
        Vector2 取值范围 = 自适应分辨率.摄像机比例 * Camera.main.orthographicSize;
        Vector3 坐标 = Vector3.zero;
        Vector3 b = new Vector3(取值范围.x, 取值范围.y, 0f) + new Vector3(2f, 2f, 0f) * 2f / 3f;
        if (Random.Range(0, 2) == 0)
        {
            b -= new Vector3(Random.Range(0f, b.x * 2f), 0f, 0f);
        }
        else
        {
            b -= new Vector3(0f, Random.Range(0f, b.y * 2f), 0f);
        }
        if (Random.Range(0, 2) == 0)
        {
            坐标 = 玩家状态.Player.position + b;
        }
        else
        {
            坐标 = 玩家状态.Player.position - b;
        }
        Transform 敌人实例 = Object.Instantiate(怪物, 坐标, Quaternion.identity);
        Transform parent = GameObject.Find("敌人组").transform;
        敌人实例.SetParent(parent);
        return 敌人实例;
    }

    private void Start()
    {
        int id = 客户端.多人游戏控制模块.脚本.玩家ID;
        // -1 means no ID has been assigned yet, so Start is re-invoked every second; only IDs 0
        // and 1 go on to spawn.
        if (id == -1)
        {
            Invoke("Start", 1f);
            return;
        }
        if (id != 0 && id != 1)
        {
            return;
        }
        敌人组 = GameObject.Find("敌人组").transform;

        foreach (敌人刷新内容 内容 in this.内容)
        {
            总数 += 内容.刷新数量;
        }

        if (方式 == 敌人刷新方式.固定位置 && 固定刷新位置.Length == 0)
        {
            方式 = 敌人刷新方式.随机位置;
        }

        StartCoroutine(刷怪());
    }

    private IEnumerator 刷怪()
    {
        while (玩家状态.困难等级 < 困难等级)
        {
            yield return new WaitForSeconds(1f);
        }

        foreach (敌人刷新内容 内容 in this.内容)
        {
            for (int i = 0; i < 内容.刷新数量; i++)
            {
                Vector2 取值范围 = 自适应分辨率.摄像机比例 * Camera.main.orthographicSize;
                Vector3 坐标 = Vector3.zero;
                if (方式 == 敌人刷新方式.随机位置)
                {
                    Vector3 b = new Vector3(取值范围.x, 取值范围.y, 0f) + new Vector3(2f, 2f, 0f);
                    if (Random.Range(0, 2) == 0)
                    {
                        b -= new Vector3(Random.Range(0f, b.x * 2f), 0f, 0f);
                    }
                    else
                    {
                        b -= new Vector3(0f, Random.Range(0f, b.y * 2f), 0f);
                    }
                    if (Random.Range(0, 2) == 0)
                    {
                        坐标 = 玩家状态.Player.position + b;
                    }
                    else
                    {
                        坐标 = 玩家状态.Player.position - b;
                    }
                }
                if (方式 == 敌人刷新方式.固定位置)
                {
                    坐标 = 固定刷新位置[Random.Range(0, 固定刷新位置.Length)].position;
                }
                Transform 敌人实例 = Object.Instantiate(内容.刷新目标, 坐标, Quaternion.identity);
                敌人实例.SetParent(敌人组);
                // Spreads 时间内刷完 evenly over all spawns: 10 s for 20 enemies waits 0.5 s after each
                // one.
                yield return new WaitForSeconds(时间内刷完 / 总数);
            }
        }
        Object.Destroy(gameObject);
        yield return null;
    }
}
