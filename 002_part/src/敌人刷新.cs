/*
 * Spawns waves of an enemy prefab under the scene object "敌人组", either at this spawner or at
 * random points around the player. Start retries each second until a player ID exists, continues
 * only for IDs 0 and 1, and begins after seven seconds. 刷敌 waits while city threat or difficulty
 * falls outside the set ranges, lays each wave out in a triangle, and repeats 刷新次数 times
 * (endlessly if not positive) before destroying the spawner.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class 敌人刷新 : MonoBehaviour
{

    /// <summary>
    /// 当城市威胁度>=等于某个值时才进行刷新;必须是0~100的整数;
    /// </summary>
    [SerializeField]
    private float 条件_城市威胁度;
    /// <summary>
    ///  作用于敌人组的敌人数量，超过该数值后不刷新新怪
    /// </summary>
    [SerializeField]
    private int 条件_最多敌人数 = 100;

    [SerializeField]
    private Vector2Int 条件_威胁等级 = new Vector2Int(0,100);
    [SerializeField]
    private 敌人刷新方式 刷新方式;

    [SerializeField]
    private Transform 敌人;
    [SerializeField]
    private float 刷新频率 = 10;
    [SerializeField]
    private float 每波数量 = 1;
    [SerializeField]
    private float 随机幅度;
    [SerializeField]
    private int 刷新次数;
    [SerializeField]
    private bool 刷新清除_城市威胁度;
    private bool 位置随机;
    private Transform 敌人组;

    // Start is called before the first frame update
    void Start()
    {
        int id = 客户端.多人游戏控制模块.脚本.玩家ID;
        //等待登陆成功
        if (id==-1)
        {
            //未登录;
            Invoke("Start", 1);
            // Start re-invokes itself every second while the ID is -1.
            return;
        }
        if (id != 0 && id !=1)
        {
            return;
        }
        Invoke("_Start", 7);
    }

    void _Start()
    {
        // Reversed bounds are swapped; negatives are clamped to 0 only in this branch.
        if (条件_威胁等级.x>条件_威胁等级.y)
        {
            int a = 条件_威胁等级.y;
            条件_威胁等级.y = 条件_威胁等级.x;
            条件_威胁等级.x = a;
            if (条件_威胁等级.x<0)
            {
                条件_威胁等级.x = 0;
            }
            if (条件_威胁等级.y < 0)
            {
                条件_威胁等级.y = 0;
            }
        }
        敌人组 = GameObject.Find("敌人组").transform;
        switch (刷新方式)
        {
            case 敌人刷新方式.固定位置:
                StartCoroutine(刷敌(transform.position));
                break;
            case 敌人刷新方式.随机位置:
                位置随机 = true;
                StartCoroutine(刷敌(Vector3.zero));
                break;
        }
    }

    IEnumerator 刷敌(Vector3 pos)
    {
        if (刷新次数 <=0)
        {
            // -1 never reaches 0 by decrementing, so waves repeat without end.
            刷新次数 = -1;
        }
        while (刷新次数 != 0)
        {
            Vector2 取值范围 = 自适应分辨率.摄像机比例;
            if (条件_城市威胁度 >玩家状态.城市威胁度 || 条件_威胁等级.x> (int)玩家状态.困难等级 || 条件_威胁等级.y < (int)玩家状态.困难等级)
            {
                yield return new WaitForSeconds(1);
                continue;
            }

            if (位置随机 == true)
            {
                // Only random mode applies the cap; spawning continues while the child count
                // equals it.
                if (条件_最多敌人数<敌人组.childCount)
                {
                    yield return new WaitForSeconds(1);
                    continue;
                }
                // r is a corner offset from the camera ratio plus (2,2)·orthographicSize·2/3. One
                // axis is then spread over (-r, r], and the point is added to or subtracted from
                // the player's position, so it lands on an edge of a rectangle around the player.
                Vector3 r = new Vector3(取值范围.x, 取值范围.y, 0) + new Vector3(2, 2, 0) * Camera.main.orthographicSize *2/3;
                if (Random.Range(0, 2)==0)
                {
                    r -= new Vector3(Random.Range(0, r.x*2), 0, 0);
                }
                else
                {
                     r -= new Vector3(0, Random.Range(0, r.y*2),0);
                }
                if (Random.Range(0, 2) == 0)
                {
                    pos = 玩家状态.Player.position + r;
                }
                else
                {
                    pos = 玩家状态.Player.position - r;
                }
            }
            if (刷新清除_城市威胁度)
            {
                玩家状态.城市威胁度 = 0;
            }
            int 梯队X=0;
            int 梯队Y=1;
            for (int i = 0; i < 每波数量; i++)
            {
                // Rows grow by one each time: row Y holds Y enemies. The first six offsets are
                // (-1,0), (-2,1), (-1.5,1), (-3,2), (-2.5,2), (-2,2).
                Vector3 偏移= new Vector3(-梯队Y + 梯队X * 0.5f, 梯队Y - 1, 0);
                梯队X++;
                if (梯队X == 梯队Y)
                {
                    梯队Y += 1;
                    梯队X = 0;
                }
                Instantiate(敌人, pos + 偏移, Quaternion.identity).SetParent(敌人组);
                // 0.1 s scaled by a random ±随机幅度; Abs keeps the wait non-negative when the factor
                // drops below zero.
                yield return new WaitForSeconds(Mathf.Abs(0.1f * (1 + Random.Range(-随机幅度, 随机幅度))));
            }
            刷新次数--;
            // The wave interval gets the same random scaling as the per-enemy delay.
            yield return new WaitForSeconds(Mathf.Abs(刷新频率 * (1 + Random.Range(-随机幅度, 随机幅度))));
        }
        Destroy(gameObject);
        yield return null;
    }
}
