/*
 * Holds the achievements and their saved completion state. Awake puts each inspector definition
 * into 成就列表, binds its 完成事件 to the reward of the matching achievement class, then reads the save.
 * 完成成就 marks an entry done, writes all entries back as id/flag pairs and shows a popup copied from
 * a template.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class 成就类
{
    public enum 成就名称类型
    {
        /// <summary>
        /// 冠军 gets 3 by following 2; saves store these numbers, so changing them remaps saved
        /// entries.
        /// </summary>
        我比你更毒呢=1, 老白也无法触及的高度=2,冠军,成就_奔跑吧风暴雨燕=4
    }
    public 成就名称类型 成就名称;
    public UnityAction 完成事件;
    public string 描述;
    public Sprite 图标;
    public bool 完成状态;

}
public class 成就数据类
{
    public int id;
    public bool b;
    public 成就数据类()
    {

    }
    public 成就数据类(成就类 成就)
    {
        id = (int)成就.成就名称;
        b = 成就.完成状态;
    }
}
public class 成就系统 : MonoBehaviour
{
    public static 成就系统 脚本;
    [SerializeField]
    private Transform 样板;
    [SerializeField]
    private Transform 列表;
    private void Awake()
    {
        foreach (var 成就 in 成就定义列表)
        {
            // A name listed twice keeps its first definition.
            if(!成就列表.ContainsKey(成就.成就名称))
            {
                成就列表.Add(成就.成就名称, 成就);
                载入脚本(成就);
            }
        }
        // Loading runs after binding, because restoring a completed entry calls its 完成事件.
        脚本 = this;
        载入成就();
    }

    private void 载入脚本(成就类 成就)
    {
        switch (成就.成就名称)
        {
            case 成就类.成就名称类型.老白也无法触及的高度:
                成就.完成事件 = new 成就_老白也触及不到的高度().成就效果;
                break;
            case 成就类.成就名称类型.我比你更毒呢:
                成就.完成事件 = new 成就_我比你更毒呢().成就效果;
                break;
            case 成就类.成就名称类型.冠军:
                成就.完成事件 = new 成就_冠军().成就效果;
                break;
            case 成就类.成就名称类型.成就_奔跑吧风暴雨燕:
                成就.完成事件 = new 成就_奔跑吧风暴雨燕().成就效果;
                break;
        }
    }

    public void 完成成就(成就类.成就名称类型 成就)
    {
        // Unknown or already completed names are ignored, so the save and popup happen once per
        // achievement.
        if (成就列表.ContainsKey(成就)&&!成就列表[成就].完成状态)
        {
            成就列表[成就].完成状态 = true;
            保存成就();
            获得成就时显示(成就列表[成就]);
        }
    }

    private void 获得成就时显示(成就类 成就)
    {
        Transform 对象= Instantiate(样板);
        对象.gameObject.SetActive(true);
        对象.SetParent(列表);
        对象.position = Vector3.zero;
        对象.localScale = Vector3.one;
        对象.Find("Text").GetComponent<Text>().text = 成就.成就名称.ToString();
        对象.Find("图标").GetComponent<Image>().overrideSprite = 成就.图标;
    }

    public Dictionary<成就类.成就名称类型, 成就类> 成就列表 = new Dictionary<成就类.成就名称类型, 成就类>();
    [SerializeField]
    List<成就类> 成就定义列表 = new List<成就类>();



    private void 保存成就()
    {
        List<成就数据类> 成就数据表 = new List<成就数据类>();
        foreach (KeyValuePair<成就类.成就名称类型, 成就类> 成就项 in 成就列表)
        {
            成就数据表.Add(new 成就数据类(成就项.Value));
        }
        文件保存与读取.保存(JsonMapper.ToJson(成就数据表.ToArray()), "Save", "成就");
    }
    private void 载入成就()
    {
        string data= 文件保存与读取.读取("Save", "成就");
        if (data == null || data == "")
            return;
        成就数据类[] 成就数据列表 = JsonMapper.ToObject<成就数据类[]>(data);
        foreach (var 成就数据 in 成就数据列表)
        {
            // Saved ids with no defined achievement are skipped.
            if(成就列表.ContainsKey((成就类.成就名称类型)成就数据.id))
            {
                成就列表[(成就类.成就名称类型)成就数据.id].完成状态 = 成就数据.b;
                // The reward of each entry saved as completed runs again on every load.
                if(成就列表[(成就类.成就名称类型)成就数据.id].完成状态)
                {
                    成就列表[(成就类.成就名称类型)成就数据.id].完成事件();
                }
            }
        }
    }
}
