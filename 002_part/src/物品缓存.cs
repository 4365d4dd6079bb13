using System.Collections.Generic;
using UnityEngine;

public class 物品缓存 : MonoBehaviour
{
    private void Start() {
        // Resets the cache on Start; any Transforms stored before that are forgotten.
        普通缓存组 = new Dictionary<string, List<Transform>>();
    }

    //缓存进池中
    public static void 存_普通缓存组(Transform val) {
        // Objects are grouped by their current name, so a pooled instance must keep its prefab's
        // name to be found again.
        val.gameObject.SetActive(false);
        string name = val.name;
        if (普通缓存组.ContainsKey(name))
        {
            普通缓存组[name].Add(val);
        }
        else
        {
            //创建一个组
            普通缓存组.Add(name, new List<Transform>() { val });
        }
    }

    //从缓存组中取出
    public static Transform 取_普通缓存组(string name) {
        Transform obj = null;
        if (普通缓存组.ContainsKey(name) && 普通缓存组[name].Count > 0)
        {
            obj = 普通缓存组[name][0];
            普通缓存组[name].Remove(obj);
            obj.gameObject.SetActive(true);
            //特殊识别
            obj.SendMessage("初始化", SendMessageOptions.DontRequireReceiver);
        }

        return obj;
    }

    //从缓存组中取出
    public static Transform 取_普通缓存组(Transform val) {
        Transform obj = null;
        if (普通缓存组.ContainsKey(val.name))
        {
            obj = 取_普通缓存组(val.name);
        }

        //当物体为空时，直接创建物体
        //当缓存组中不存在物体时，创建物体并与物体同名
        if (obj == null)
        {
            // On a cache miss a new instance is made and renamed to drop Unity's "(Clone)" suffix,
            // so it will return to the same group.
            obj = Instantiate(val) as Transform;
            obj.name = val.name;
        }
        return obj;
    }

    private static Dictionary<string, List<Transform>> 普通缓存组 = new Dictionary<string, List<Transform>>();
}
