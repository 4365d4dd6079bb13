/*
 * Drives a panel that pages through the player and its registered summons, showing each unit's
 * picture, index, health and energy bars, and turning on only that unit's weapon-slot UI. Update
 * rebuilds the list once each time UI管理.是否打开UI becomes true and discards it when it turns false,
 * so summons spawned or destroyed between openings are picked up. 物体组 maps each unit to its sprite
 * and 物体目录 keeps their order. 当前序号 indexes 物体目录, and the static 当前物体 remembers whose slot UI is on
 * so it can be switched off when the selection moves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;



public class 装载武器界面切换 : MonoBehaviour
{

    [SerializeField] private Transform 载具状态UI;
    /// <summary>
    /// Static, so it survives list rebuilds; it holds the unit whose weapon-slot UI is currently
    /// shown, and that UI is hidden before the selection changes.
    /// </summary>
    public static Transform 当前物体;
    [SerializeField] Text 文本;
    [SerializeField] Button 左按钮;
    [SerializeField] Button 右按钮;
    [SerializeField] Image 图标;

    /// <summary>
    /// Null means the list must be rebuilt; Update treats a non-null value as already opened.
    /// </summary>
    Dictionary<Transform, Sprite> 物体组;
    List<Transform> 物体目录;
    int 当前序号;
    Transform 内容;
    public static 装载武器界面切换 武器界面切换;

    // Start is called before the first frame update
    void Start()
    {
        内容 = this.transform.Find("内容");
        当前物体 = 玩家状态.Player;
        武器界面切换 = GetComponent<装载武器界面切换>();
    }

    // Update is called once per frame
    void Update()
    {

        if (UI管理.是否打开UI)
        {
            if (物体组 == null)
            {
                内容.gameObject.SetActive(true);
                打开UI();
            }
        }
        else
        {
            内容.gameObject.SetActive(false);
            // Clearing 物体组 makes the next opening rebuild the list from the current registry.
            物体组 = null;
        }
    }
    public void 打开UI()
    {
        物体组 = new Dictionary<Transform, Sprite>();

        物体目录 = new List<Transform>();

        // The player is always entry 0, pictured by the sprite of the currently loaded 机型.
        物体组.Add(玩家状态.Player, Resources.Load(字典.机型[加载机型.加载机型ID].图片地址, typeof(Sprite)) as Sprite);
        物体目录.Add(玩家状态.Player);

        // Iterates a copy because null or unregistered summons are removed from the registry's own
        // list inside the loop.
        List<Transform> 召唤物组 = new List<Transform>(生物登记表.生物表[生物类型.召唤物]);
        foreach (Transform 召唤物 in 召唤物组)
        {

            if (召唤物 == null || 召唤物.GetComponent<生物登记>() == null)
            {
                生物登记表.生物表[生物类型.召唤物].Remove(召唤物);
                continue;
            }
            Sprite 图片 = 召唤物.GetComponent<生物登记>().UI展示图片;
            物体组.Add(召唤物, 图片);
            物体目录.Add(召唤物);
        }

        文本.text = "1/" + 物体组.Count;
        图标.overrideSprite = 物体组[玩家状态.Player];
        // Hides the slot UI of the unit selected before the rebuild; 界面切换 below can only hide 当前物体
        // after it has been reset to the player.
        if (当前物体) 刷新武器槽UI(当前物体, false);
        当前物体 = 玩家状态.Player;
        当前序号 = 0;
        界面切换();
    }
    /// <summary>
    /// 按下_左按钮
    /// </summary>
    public void 按下_左按钮()
    {
        当前序号--;
        界面切换();
        右按钮.interactable = true;
    }
    /// <summary>
    /// 按下_右按钮
    /// </summary>
    public void 按下_右按钮()
    {
        当前序号++;
        界面切换();
        左按钮.interactable = true;
    }
    public void 界面切换()
    {
        // Wraps the index both ways: with 3 units, 3 becomes 0 and -1 becomes 2.
        if (当前序号 >= 物体目录.Count)
        {
            当前序号 = 0;
        }
        if (当前序号 < 0)
        {
            当前序号 = 物体目录.Count - 1;
        }

        文本.text = (当前序号 + 1) + "/" + 物体组.Count;
        图标.overrideSprite = 物体组[物体目录[当前序号]];
        // Order matters: the old unit's slot UI is hidden before 当前物体 is replaced, then the new
        // unit's is shown and its bars refreshed.
        if (当前物体) 刷新武器槽UI(当前物体, false);
        当前物体 = 物体目录[当前序号];
        刷新武器槽UI(当前物体, true);
        刷新载具状态显示(当前物体);
    }

    /// <summary>
    /// 刷新载具状态显示
    /// </summary>
    /// <param name="物体"></param>
    void 刷新载具状态显示(Transform 物体)
    {
        // Values stay 0 for a unit tagged neither Player nor 友方, so its text reads 0/0.
        ObscuredInt 生命 = 0;
        ObscuredInt 最大生命 = 0;
        ObscuredInt 能量 = 0;
        ObscuredInt 最大能量 = 0;
        ObscuredInt 能量生成 = 0;

        if (物体.transform.tag == "Player")
        {
            生命 = 玩家状态.生命;
            最大生命 = 玩家状态.最大生命;
            能量 = 玩家状态.能量;
            最大能量 = 玩家状态.最大能量;
            能量生成 = 玩家状态.能量生成;
        }

        if (物体.transform.tag == "友方")
        {
            友方属性 属性 = 物体.GetComponent<友方属性>();
            生命 = 属性.生命;
            最大生命 = 属性.最大生命;
            能量 = 属性.能量;
            最大能量 = 属性.最大能量;
            能量生成 = 属性.能量生成;
        }

        Transform 生命条 = this.transform.Find("载具状态显示").Find("血量");
        // Fill is the current-to-max ratio, e.g. 30 of 120 health gives 0.25.
        生命条.Find("Image").GetComponent<Image>().fillAmount = (float)生命 / (float)最大生命;
        生命条.Find("Text").GetComponent<Text>().text = 生命 + "/" + 最大生命;

        Transform 能量条 = this.transform.Find("载具状态显示").Find("能量");
        能量条.Find("Image").GetComponent<Image>().fillAmount = (float)能量 / (float)最大能量;
        能量条.Find("Text").GetComponent<Text>().text = 能量 + "/" + 最大能量;
        能量条.Find("生成").GetComponent<Text>().text = 能量生成.ToString();
    }

    /// <summary>
    /// 开关 true shows and false hides the slot UIs; the player uses the global 主武器槽 list, a 友方 unit
    /// its own 武器槽 entries, skipping entries without a 武器槽 component.
    /// </summary>
    void 刷新武器槽UI(Transform 物体, bool 开关)
    {
        if (物体.transform.tag == "Player")
        {
            foreach (var 武器位 in 武器槽.主武器槽)
            {
                武器位.transform.GetComponent<武器槽>().武器槽UI.gameObject.SetActive(开关);
            }
        }

        if (物体.transform.tag == "友方")
        {

            友方属性 属性 = 物体.GetComponent<友方属性>();

            foreach (Transform 武器位 in 属性.武器槽)
            {
                if (武器位.GetComponent<武器槽>())
                {
                    武器位.GetComponent<武器槽>().武器槽UI.gameObject.SetActive(开关);
                }
            }
        }
    }
}
