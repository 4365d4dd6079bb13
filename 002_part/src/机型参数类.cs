/*
 * Holds one machine type's base stats, prefab and image path. The static methods store which types
 * are unlocked. 解锁机型 marks an entry in 字典.机型 and rewrites the save as a JSON int array of all
 * unlocked IDs. 读取战机解锁文档 reads that array back.
 */
using System.Collections.Generic;
using UnityEngine;

using LitJson;

public class 机型参数类
{
    public int ID { get; private set; }

    public string Name { get; private set; }

    public string 描述 { get; set; }

    public int 基础生命 { get; private set; }

    public int 基础护盾 { get; private set; }

    public float 基础移速 { get; private set; }

    public float 基础攻击力 { get; private set; }
    
    public int 基础最大能量 { get; private set; }
    
    public int 基础能量生成 { get; private set; }

    public Transform 物体 { get; private set; }

    public string 图片地址 { get; private set; }

    public 操作模式 操作_模式 { get; private set; }

    public bool 解锁 { get; set; }

    public string 解锁条件说明 { get; set; }
    public 机型参数类(int ID, string Name, int 基础生命, int 基础护盾, float 基础移速,float 基础攻击力,操作模式 操作_模式,int 基础最大能量, int 基础能量生成,bool 解锁 = true)
    {
        this.ID = ID;
        this.Name = Name;
        this.基础生命 = 基础生命;
        this.基础护盾 = 基础护盾;
        this.基础移速 = 基础移速;
        this.基础攻击力 = 基础攻击力;
        this.操作_模式 = 操作_模式;
        this.解锁 = 解锁;
        this.基础最大能量 = 基础最大能量;
        this.基础能量生成 = 基础能量生成;
        // Resources.Load returns null if no asset is found at the path, so 物体 can be null for an
        // unknown Name.
        物体=Resources.Load("物体/机型/"+Name,typeof(Transform)) as Transform;
        图片地址 = "Texture/UI/机型/"+ID;
    }

    /// <summary>
    /// 解锁方舟
    /// </summary>
    public static void 解锁机型(int ID)
    {
        // Unknown IDs are ignored and nothing is saved.
        if (字典.机型.ContainsKey(ID))
        {
            字典.机型[ID].解锁 = true;
            保存战机();
        }
    }

    /// <summary>
    /// 保存方舟解锁已解锁的方舟
    /// </summary>
    static void 保存战机()
    {
        List<int> 解锁组=new List<int>();
        foreach (KeyValuePair<int, 机型参数类> 方舟 in 字典.机型)
        {
            if (方舟.Value.解锁)
            {
                解锁组.Add(方舟.Key);
            }
        }
        // The whole set is rewritten each time; for example, IDs 1 and 3 unlocked gives "[1,3]".
        文件保存与读取.保存(JsonMapper.ToJson(解锁组.ToArray()), "Save", "zj");
    }
    /// <summary>
    /// 读取解锁的机型
    /// </summary>
    public static int[] 读取战机解锁文档()
    {
        string 保存内容 = 文件保存与读取.读取("Save", "zj");
        // A missing or empty save gives an empty array instead of reaching the JSON parser.
        if (保存内容 == null || 保存内容 == "")
        {
           
            return new int[0];
        }
        return JsonMapper.ToObject<int[]>(保存内容);
    }

    
}
