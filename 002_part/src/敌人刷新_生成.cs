/*
 * Creates enemies under the 敌人组 object as one wave, a counted or endless series of waves, or a
 * continuous stream. The constructor fixes the mode: random parameters anchor waves around the
 * camera, and fixed-point ones use 参考坐标 or a passed coordinate. 计算坐标 turns the anchor into a
 * triangular formation of 每波数量 points. Each spawning coroutine calls it once per wave and waits
 * about 0.1 s between enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人刷新_生成 : MonoBehaviour
{
    private 敌人刷新方式 刷新方式;

    private float 刷新频率 = 10f;

    private Transform 敌人;

    private int 刷新次数;

    private int 每波数量 = 1;

    private Transform 敌人组;

    private Transform 刷新坐标;

    private Vector3 pos;

    private Transform cam;

    private bool 是否持续刷怪;

    private Coroutine 持续协程;

    public 敌人刷新_生成(随机刷新参数 val)
    {
        cam = Camera.main.transform;
        敌人 = val.敌人;
        刷新频率 = val.刷新频率;
        每波数量 = val.每波数量;

        刷新方式 = 敌人刷新方式.随机位置;
        敌人组 = GameObject.Find("敌人组").transform;
    }

    public 敌人刷新_生成(固定点刷新参数 val)
    {
        cam = Camera.main.transform;
        敌人 = val.敌人;
        刷新次数 = val.波次;
        刷新频率 = val.刷新频率;
        每波数量 = val.每波数量;

        刷新方式 = 敌人刷新方式.固定位置;
        刷新坐标 = val.参考坐标;
        敌人组 = GameObject.Find("敌人组").transform;
    }

    public 敌人刷新_生成()
    {
        cam = Camera.main.transform;
        刷新方式 = 敌人刷新方式.随机位置;
        敌人组 = GameObject.Find("敌人组").transform;
    }

    public void 开启持续刷怪()
    {
        持续协程 = StartCoroutine(持续刷怪());
    }

    /// <summary>
    /// The coordinate only takes effect in fixed mode with no 参考坐标, because 计算坐标 overwrites pos
    /// otherwise; the same holds for the other overloads that take a coordinate.
    /// </summary>
    public void 开启持续刷怪(Vector3 坐标)
    {
        pos = 坐标;
        持续协程 = StartCoroutine(持续刷怪());
    }

    public void 关闭持续刷怪()
    {
        if (持续协程 != null)
        {
            StopCoroutine(持续协程);
            持续协程 = null;
        }
    }

    public void 刷怪一次()
    {
        StartCoroutine(生成());
    }

    public void 刷怪一次(Vector3 坐标)
    {
        pos = 坐标;
        StartCoroutine(生成());
    }

    public void 刷怪一轮次()
    {
        StartCoroutine(I刷怪一轮次());
    }

    public void 刷怪一轮次(Vector3 坐标)
    {
        pos = 坐标;
        StartCoroutine(I刷怪一轮次());
    }

    public Vector3[] 计算坐标()
    {
        Vector2 取值范围 = 自适应分辨率.摄像机比例;
        Vector3[] 坐标组 = new Vector3[每波数量];
        if (刷新坐标 != null)
        {
            pos = 刷新坐标.position;
        }
        switch (刷新方式)
        {
            case 敌人刷新方式.固定位置:
                break;
            case 敌人刷新方式.随机位置:
                {
                    // Random mode anchors the wave on the top or right edge of a box sized by
                    // 摄像机比例 plus 2 units and centred on the camera. One axis slides across the
                    // full box and the other stays at the edge. Example: ratio (8,4.5) gives
                    // b=(10,6.5), so a slid x lands in (-10,10] with y=6.5.
                    Vector3 b = new Vector3(取值范围.x, 取值范围.y, 0f) + new Vector3(2f, 2f, 0f);
                    if (Random.Range(0, 2) == 0)
                    {
                        b -= new Vector3(Random.Range(0f, b.x * 2f), 0f, 0f);
                    }
                    else
                    {
                        b -= new Vector3(0f, Random.Range(0f, b.y * 2f), 0f);
                    }
                    pos = b + new Vector3(cam.position.x, cam.position.y, 0f);
                    break;
                }
        }
        // Fills a triangle: 梯队Y is both the row number and its length, and 梯队X is the slot within
        // the row. Row r sits at y=r-1 and starts at x=-r, with slots 0.5 apart. For 4 enemies the
        // offsets are (-1,0), (-2,1), (-1.5,1) and (-3,2), each added to pos.
        int 梯队X = 0;
        int 梯队Y = 1;
        for (int i = 0; i < 每波数量; i++)
        {
            Vector3 偏移 = new Vector3(-梯队Y + 梯队X * 0.5f, 梯队Y - 1, 0f);
            梯队X++;
            if (梯队X == 梯队Y)
            {
                梯队Y++;
                梯队X = 0;
            }

            坐标组[i] = pos + 偏移;
        }
        return 坐标组;
    }

    public IEnumerator 生成()
    {
        Vector3[] 坐标 = 计算坐标();
        for (int i = 0; i < 坐标.Length; i++)
        {
            Transform 敌人实例 = Object.Instantiate(敌人, 坐标[i], Quaternion.identity);
            敌人实例.SetParent(敌人组);
            yield return new WaitForSeconds(0.1f * (1f + Random.Range(-0.1f, 0.1f)));
        }
        yield return null;
    }

    public IEnumerator I刷怪一轮次()
    {
        // Zero or less becomes -1. The count only decreases, so it never reaches zero and waves
        // repeat until the coroutine is stopped. Random-parameter generators never set this count,
        // so they always repeat.
        if (刷新次数 <= 0)
        {
            刷新次数 = -1;
        }
        while (刷新次数 != 0)
        {
            Vector3[] 坐标 = 计算坐标();
            for (int i = 0; i < 坐标.Length; i++)
            {
                Transform 敌人实例 = Object.Instantiate(敌人, 坐标[i], Quaternion.identity);
                敌人实例.SetParent(敌人组);
                敌人实例.gameObject.SetActive(value: true);
                yield return new WaitForSeconds(0.1f * (1f + Random.Range(-0.1f, 0.1f)));
            }
            刷新次数--;
            // Wave gap is 1 + f·(1 + r) with r in ±0.3: for f=2 the gap runs from 2.4 to 3.6 s.
            yield return new WaitForSeconds(1f + 刷新频率 * (1f + Random.Range(-0.3f, 0.3f)));
        }
        yield return null;
    }

    public IEnumerator I刷怪一波_随机(Transform 刷新目标, int 数量)
    {
        if (数量 <= 0 || 刷新目标 == null)
        {
            yield break;
        }
        // Overwrites 每波数量 so 计算坐标 returns one point per enemy; later waves keep this count.
        每波数量 = 数量;
        Vector3[] 坐标 = 计算坐标();
        for (int i = 0; i < 数量; i++)
        {
            Transform 敌人实例 = Object.Instantiate(刷新目标, 坐标[i], Quaternion.identity);
            敌人实例.SetParent(敌人组);
            敌人实例.gameObject.SetActive(value: true);
            yield return new WaitForSeconds(0.1f * (1f + Random.Range(-0.1f, 0.1f)));
        }
        yield return null;
    }

    public IEnumerator 持续刷怪()
    {
        while (true)
        {
            Vector3[] 生成坐标 = 计算坐标();
            for (int i = 0; i < 生成坐标.Length; i++)
            {
                Transform 敌人实例 = Object.Instantiate(敌人, 生成坐标[i], Quaternion.identity);
                敌人实例.SetParent(敌人组);
                敌人实例.gameObject.SetActive(value: true);
                yield return new WaitForSeconds(0.1f * (1f + Random.Range(-0.1f, 0.1f)));
            }
            yield return new WaitForSeconds(1f + 刷新频率 * (1f + Random.Range(-0.3f, 0.3f)));
        }
    }
}
