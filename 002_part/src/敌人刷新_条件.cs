/*
 * Starts spawn generators when a Player-tagged collider enters this trigger. Start builds one
 * 敌人刷新_生成 per random or fixed-point parameter set, and 刷怪 runs their coroutines on this component,
 * so they stop when it is destroyed. In single mode the object is destroyed 0.1 s after the player
 * leaves. In continuous mode the coroutines are stopped on exit and the trigger stays usable for
 * the next entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class 敌人刷新_条件 : MonoBehaviour
{
    private enum 生成方式
    {
        单次 = 0,
        持续 = 1
    }

    [SerializeField]
    private 生成方式 方式;

    [SerializeField]
    private 随机刷新参数[] 随机;

    [SerializeField]
    private 固定点刷新参数[] 固定;

    private 敌人刷新_生成[] 刷新_随机 = new 敌人刷新_生成[0];

    private 敌人刷新_生成[] 刷新_固定 = new 敌人刷新_生成[0];

    /// <summary>
    /// Holds continuous-mode coroutines so OnTriggerExit can stop them; single-mode coroutines are
    /// not tracked.
    /// </summary>
    private List<Coroutine> 持续协程 = new List<Coroutine>();

    protected void Start()
    {
        int id = 客户端.多人游戏控制模块.脚本.玩家ID;
        if (id == -1)
        {
            Invoke("Start", 1f);
            return;
        }
        if (id != 0 && id != 1)
        {
            return;
        }
        刷新_随机 = new 敌人刷新_生成[随机.Length];
        刷新_固定 = new 敌人刷新_生成[固定.Length];
        for (int i = 0; i < 随机.Length; i++)
        {
            刷新_随机[i] = new 敌人刷新_生成(随机[i]);
        }
        for (int j = 0; j < 固定.Length; j++)
        {
            刷新_固定[j] = new 敌人刷新_生成(固定[j]);
        }
    }

    /// <summary>
    /// Each call starts another set of coroutines, so repeated entries add more spawners.
    /// </summary>
    public void 刷怪()
    {
        for (int i = 0; i < 刷新_随机.Length; i++)
        {
            switch (方式)
            {
                case 生成方式.单次:
                    StartCoroutine(刷新_随机[i].I刷怪一轮次());
                    break;
                case 生成方式.持续:
                    持续协程.Add(StartCoroutine(刷新_随机[i].持续刷怪()));
                    break;
            }
        }
        for (int j = 0; j < 刷新_固定.Length; j++)
        {
            switch (方式)
            {
                case 生成方式.单次:
                    StartCoroutine(刷新_固定[j].I刷怪一轮次());
                    break;
                case 生成方式.持续:
                    持续协程.Add(StartCoroutine(刷新_固定[j].持续刷怪()));
                    break;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            刷怪();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!(other.tag == "Player"))
        {
            return;
        }
        switch (方式)
        {
            case 生成方式.单次:
                Destroy(gameObject, 0.1f);
                break;
            case 生成方式.持续:
                {
                    for (int j = 0; j < 持续协程.Count; j++)
                    {
                        if (持续协程[j] != null)
                        {
                            StopCoroutine(持续协程[j]);
                        }
                    }
                    持续协程.Clear();
                    break;
                }
        }
    }
}
