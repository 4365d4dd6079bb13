using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bottom bar of the four carried items. 选中炮台 is the turret waiting to be installed; ID 0
/// means none.
/// </summary>
public class 下道具 : MonoBehaviour
{
    public static 炮台属性类 选中炮台 = new 炮台属性类(0, 0);

    /// <summary>
    /// Shows each slot's icon and name on the child of the same index.
    /// </summary>
    public void 刷新道具(炮台属性类[] 道具组)
    {
        for (int i = 0; i < 道具组.Length && i < transform.childCount; i++)
        {
            Transform 格子 = transform.GetChild(i);
            bool 有道具 = 道具组[i] != null && 字典.道具.ContainsKey(道具组[i].ID);
            格子.Find("头像").GetComponent<Image>().overrideSprite = 有道具 ? Resources.Load(字典.道具[道具组[i].ID].图片, typeof(Sprite)) as Sprite : null;
            格子.Find("名称").GetComponent<Text>().text = 有道具 ? 字典.道具[道具组[i].ID].Name : "";
        }
    }

    /// <summary>
    /// A part was installed: nothing is picked any more.
    /// </summary>
    public static void 已安装()
    {
        选中炮台 = new 炮台属性类(0, 0);
    }
}
