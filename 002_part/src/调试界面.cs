/*
 * Debug panel, shown only while scene 3 is loaded, that builds one row per configured 刷怪 entry and
 * spawns the chosen enemy, spawns a target dummy above the player, or adds materials. Each row is
 * named with its array index so 按钮_生成怪物 can map a clicked row back to its entry.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class 调试界面 : MonoBehaviour
{
    [SerializeField]
    private 刷怪内容[] 刷怪;
    [SerializeField] private Transform 靶子 = null;

    [SerializeField]
    private Transform 道具列表 = null;
    [SerializeField]
    private Transform 怪物列表 = null;

    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="level"></param>
    public void 切换场景(int level)
    {
        if (level == 3)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    private void Awake()
    {
        // Registered before 加载怪物 so the panel hides or shows on each later scene switch.
        游戏设置.切换场景事件.AddListener(切换场景);
        加载怪物();
    }

    private void 加载道具()
    {



    }

    private void 加载怪物()
    {
        for (int i = 0; i < 刷怪.Length; i++)
        {
            Transform 怪物行 = null;
            // Existing children are reused; extra rows are clones of the first child, which has to
            // exist as the template.
            if (i < 怪物列表.childCount)
            {
                怪物行 = 怪物列表.GetChild(i);
            }
            else
            {
                怪物行 = Instantiate(怪物列表.GetChild(0));
                怪物行.SetParent(怪物列表);
                // Scale is reset because SetParent keeps the world transform by default.
                怪物行.localScale = Vector3.one;
            }

            刷怪内容 刷怪内容 = 刷怪[i];

            // An empty 新名称 falls back to the target object's name for display.
            if (刷怪内容.新名称 == "")
            {
                刷怪内容.新名称 = 刷怪内容.目标.name;
            }
            怪物行.Find("名称").GetComponent<Text>().text = 刷怪内容.新名称;
            怪物行.Find("图标").GetComponent<Image>().overrideSprite = 刷怪内容.新图标;
            怪物行.name = i.ToString();
            怪物行.gameObject.SetActive(true);
        }
    }
    //加钱
    public void 按钮_加钱()
    {
        玩家状态.材料变化(100000);
    }
    public void 按钮_靶子()
    {
        if (!靶子)
            return;
        // Spawns 5 units above the player and registers the unit with 生物列表 before activating it.
        Transform 单位 = Instantiate(靶子, 玩家状态.Player.position + Vector3.up * 5f, Quaternion.identity);
        生物列表.脚本.添加生物(单位);
        单位.gameObject.SetActive(true);
    }
    public void 按钮_生成道具(Transform item)
    {
    }

    public void 按钮_生成怪物(Transform 怪物行)
    {
        int 序号 = int.Parse(怪物行.name);
        // Indexes outside the 刷怪 array are ignored.
        if (序号 < 刷怪.Length)
        {
            敌人刷新_固定数量刷新.刷新敌人_随机(刷怪[序号].目标);
        }
    }

}
