/*
 * Static registry of transforms per 生物类型. 初始化 creates a list for every enum value, and it must run
 * before 登记 or 注销 because both read the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class 生物登记表 : MonoBehaviour
{
    //登记表
    public static Dictionary<生物类型, List<Transform>> 生物表;
    //登记
    public static void 登记(生物类型 类型, Transform 生物)
    {
        if (生物 == null)
        {
            return;
        }
        //生物登记
        if (!生物表.ContainsKey(类型))
        {
            生物表.Add(类型, new List<Transform>());
        }
        // Duplicates are allowed, so a transform registered twice needs two 注销 calls, because
        // List.Remove drops only the first match.
        生物表[类型].Add(生物);
    }
    //注销
    public static void 注销(生物类型 类型, Transform 生物)
    {
        if (生物 == null)
        {
            return;
        }
        if (!生物表.ContainsKey(类型))
        {
            return;
        }
        if (!生物表[类型].Contains(生物))
        {
            return;
        }
        生物表[类型].Remove(生物);
    }
    // 初始化
    public static void 初始化()
    {
        生物表 = new Dictionary<生物类型, List<Transform>>();
        foreach (生物类型 生物 in System.Enum.GetValues(typeof(生物类型)))
        {
            生物表.Add(生物, new List<Transform>());
        }
    }

    void Update()
    {

    }
}
