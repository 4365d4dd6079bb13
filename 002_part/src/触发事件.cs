/*
 * Static event hub shared by all items. 已注册道具 holds item transforms added by 注册道具事件. Each typed
 * 执行事件 overload walks that list, drops destroyed entries and sends the event object to each item's
 * 事件 method through SendMessage. 事件组 separately maps an event type to per-object lists of method
 * names, kept up by 添加事件 and the 删除事件 overloads.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class 触发事件:MonoBehaviour
{
    /// <summary>
    /// 各个条件触发时执行的事件 【 类型:{游戏物体:方法名} 】
    /// </summary>
    public static Dictionary<事件类型, Dictionary<Transform, List<string>>> 事件组 = new Dictionary<事件类型, Dictionary<Transform, List<string>>>();
    /// <summary>
    /// 各个道具注册
    /// </summary>
    public static List<Transform> 已注册道具 = new List<Transform>();

    /// <summary>
    /// Each 触发事件 that wakes, like each call to 初始化, replaces the shared list, so items registered
    /// before then stop receiving events.
    /// </summary>
    void Awake()
    {
        已注册道具 = new List<Transform>();
    }

    //初始化
    public static void 初始化()
    {
        已注册道具 = new List<Transform>();
    }
    //道具创建时判断
    public static void 注册道具事件(Transform 道具)
    {
        if (!已注册道具.Contains(道具))
        {
            已注册道具.Add(道具);
        }
    }

    //添加事件
    public static void 添加事件(事件类型 类型, Transform 物体, string 函数名)
    {
        if (!事件组[类型].ContainsKey(物体))
        {
            事件组[类型].Add(物体, new List<string>());
        }
        事件组[类型][物体].Add(函数名);
    }
    //删除某个游戏物体上所有事件
    public static void 删除事件(Transform 物体)
    {
        // The loop walks the keys of a shallow copy. The inner dictionaries are the same objects,
        // so each Remove changes 事件组 itself.
        Dictionary<事件类型, Dictionary<Transform, List<string>>> 临时 = new Dictionary<事件类型, Dictionary<Transform, List<string>>>(事件组);
        foreach (var 类型 in 临时.Keys)
        {
            if (事件组[类型].ContainsKey(物体))
            {
                事件组[类型].Remove(物体);
            }
        }
    }
    //删除某个游戏物体上的指定事件
    public static void 删除事件(事件类型 类型, Transform 物体)
    {
        if (事件组[类型].ContainsKey(物体))
        {
            事件组[类型].Remove(物体);
        }
    }
    //删除某个游戏物体上的指定事件的某个方法
    public static void 删除事件(事件类型 类型, Transform 物体, string 函数名)
    {
        if (事件组[类型].ContainsKey(物体))
        {
            if (事件组[类型][物体].Contains(函数名))
            {
                事件组[类型][物体].Remove(函数名);
            }
        }
    }

    //执行事件 伤害
    public static void 执行事件(事件类型 类型,伤害参数类 伤害参数)
    {
    }
    //攻击事件
    public static void 执行事件(事件_攻击类 e)
    {
        // In Unity a destroyed object compares equal to null, so it is removed during the walk,
        // and i-- keeps the next item from being skipped. Example: for [A, null, B], slot 1 is
        // removed, i goes back to 0, and the next step reaches B.
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            // DontRequireReceiver lets items without a matching 事件 method be passed over without
            // an error.
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }
    //拾取道具事件
    public static void 执行事件(事件_拾取道具类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }
    //敌人死亡事件
    public static void 执行事件(事件_敌人死亡类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }

    //发起攻击事件
    public static void 执行事件(事件_发起攻击类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }

    //攻击判定成功事件
    public static void 执行事件(事件_攻击判定成功类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }

    //受伤事件
    public static void 执行事件(事件_受伤类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }

    //破盾事件
    public static void 执行事件(事件_破盾类 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }

    //火种事件
    public static void 执行事件(事件_buff_火种 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);        
        }
    }

    //生命回复事件
    public static void 执行事件(事件_生命回复 e) {
        for (int i = 0; i < 触发事件.已注册道具.Count; i++) {
            if(触发事件.已注册道具[i]==null) {
                触发事件.已注册道具.RemoveAt(i);
                i--;
                continue;
            }
            触发事件.已注册道具[i].SendMessage("事件",e, SendMessageOptions.DontRequireReceiver);
        }
    }
}
