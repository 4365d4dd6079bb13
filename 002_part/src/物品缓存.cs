/*
 * Keeps disabled objects in static per-name lists for reuse. Storing deactivates an object and
 * files it under its name. Taking reactivates the first one in the list and sends it 初始化, and the
 * prefab overload instantiates a same-named copy when none is cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class 物品缓存 : MonoBehaviour
{
    private void Start() {
        // Each Start replaces the table, so objects cached before it are dropped.
        普通缓存组 = new Dictionary<string, List<Transform>>();
    }

    //缓存进池中
    public static void 存_普通缓存组(Transform 物体) {
        物体.gameObject.SetActive(false);
        string name = 物体.name;
        if (普通缓存组.ContainsKey(name))
        {
            普通缓存组[name].Add(物体);
        }
        else
        {
            //创建一个组
            普通缓存组.Add(name, new List<Transform>() { 物体 });
        }
    }

    //从缓存组中取出
    public static Transform 取_普通缓存组(string name) {
        Transform 物体 = null;
        if (普通缓存组.ContainsKey(name) && 普通缓存组[name].Count > 0)
        {
            物体 = 普通缓存组[name][0];
            普通缓存组[name].Remove(物体);
            物体.gameObject.SetActive(true);
            //特殊识别
            物体.SendMessage("初始化", SendMessageOptions.DontRequireReceiver);
        }

        return 物体;
    }

    //从缓存组中取出
    public static Transform 取_普通缓存组(Transform 预制体) {
        Transform 物体 = null;
        if (普通缓存组.ContainsKey(预制体.name))
        {
            物体 = 取_普通缓存组(预制体.name);
        }

        //当物体为空时，直接创建物体
        //当缓存组中不存在物体时，创建物体并与物体同名
        if (物体 == null)
        {
            物体 = Instantiate(预制体);
            // Renaming removes the "(Clone)" suffix Unity adds, so a stored copy goes back into
            // the prefab's group.
            物体.name = 预制体.name;
        }
        return 物体;
    }

    private static Dictionary<string, List<Transform>> 普通缓存组 = new Dictionary<string, List<Transform>>();
}
