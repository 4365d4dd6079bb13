/*
 * Upgrade menu that combines one target item with up to 最大材料数 materials into the item 字典.道具升级 maps
 * it to. 模式 decides what a pick passed to 武器列表选中武器 does: in target mode it sets 待升级物品 and moves to
 * material mode, in material mode it appends to 材料. After each change 刷新显示 redraws the target,
 * preview, success bar and material slots and reloads the shared 武器列表 with candidates, from which
 * 剔除已添加 subtracts what is already chosen. 按钮_合成 adds the upgraded item and removes the target and
 * each material from the player's inventory through 玩家状态.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 道具升级菜单 : MonoBehaviour
{
    [SerializeField] private Transform 材料槽;
    [SerializeField] private Transform 目标槽;
    [SerializeField] private Transform 描述;
    [SerializeField] private Transform 合成;
    Animator anim;
    Sprite 默认图片;
    /// <summary>
    /// Equals the number of child slots under 材料槽, read in Start.
    /// </summary>
    int 最大材料数;

    enum 按下按钮
    {
        目标槽,
        材料槽
    }
    按下按钮 模式;
    /// <summary>
    /// -1 marks an empty target; 刷新显示 treats any ID missing from 字典.道具升级 as empty.
    /// </summary>
    int 待升级物品;

    /// <summary>
    /// Chosen material IDs in slot order; an ID may appear more than once, one entry per unit
    /// consumed.
    /// </summary>
    List<int> 材料 = new List<int>();
    // Start is called before the first frame update
    void Start()
    {
        anim = transform.GetComponent<Animator>();

        最大材料数 = 材料槽.childCount;
        默认图片 = 目标槽.Find("图标").GetComponent<Image>().sprite;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void 打开UI()
    {
        anim.SetBool("激活", true);

        待升级物品 = -1;
        材料 = new List<int>();

        // Opens the list showing upgradable items, minus anything already selected.
        武器列表.武器列表物体.GetComponent<武器列表>().打开(this.transform, 武器列表用途.选中, 寻找可升级道具(), 0, true);

        按钮_待升级();
    }

    public void 关闭UI()
    {
        anim.SetBool("激活", false);
        武器列表.武器列表物体.GetComponent<武器列表>().关闭();
    }

    public void 按钮_待升级()
    {
        目标槽.GetComponent<Button>().interactable = false;
        材料槽.GetComponent<Button>().interactable = true;
        模式 = 按下按钮.目标槽;

        // Choosing a new target drops the materials chosen for the previous one.
        材料 = new List<int>();
        刷新显示();
    }

    public void 按钮_材料()
    {
        目标槽.GetComponent<Button>().interactable = true;
        材料槽.GetComponent<Button>().interactable = false;
        模式 = 按下按钮.材料槽;

        刷新显示();
    }
    public void 按钮_合成()
    {
        // Grants the upgraded item first, then takes away the target and one unit for each
        // material entry.
        玩家状态.道具数量变化(字典.道具升级[待升级物品], 1);

        玩家状态.道具数量变化(待升级物品, -1);
        foreach (var item in 材料)
        {
            玩家状态.道具数量变化(item, -1);
        }

        待升级物品 = 0;
        材料 = new List<int>();

        按钮_待升级();

        刷新显示();
    }

    /// <summary>
    /// 按钮单个材料
    /// </summary>
    /// <param name="格子"></param>
    public void 按钮_单个材料(Transform 格子)
    {
        // Slot i shows 材料[i], so the clicked slot's child index is the entry to remove.
        int 位置 = 0;
        for (int i = 0; i < 材料槽.childCount; i++)
        {
            if (材料槽.GetChild(i) == 格子)
            {
                位置 = i;
                break;
            }
        }

        材料.RemoveAt(位置);

        刷新显示();
    }

    //武器列表选中武器
    public void 武器列表选中武器(int ID)
    {
        switch (模式)
        {
            case 按下按钮.目标槽:
                待升级物品 = ID;
                按钮_材料();
                break;
            case 按下按钮.材料槽:
                // Picks beyond the slot count are ignored.
                if (材料.Count < 最大材料数)
                    材料.Add(ID);
                break;
        }

        刷新显示();
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    void 刷新显示()
    {
        //目标槽
        if (字典.道具升级.ContainsKey(待升级物品))
        {
            目标槽.Find("图标").GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[待升级物品].图片, typeof(Sprite)) as Sprite;

            int 升级后物品 = 字典.道具升级[待升级物品];
            描述.Find("图标").GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[升级后物品].图片, typeof(Sprite)) as Sprite;
            描述.Find("名称").GetComponent<Text>().text = 字典.道具[升级后物品].Name;
            描述.Find("描述").GetComponent<Text>().text = 字典.道具[升级后物品].描述;
            //概率1为100%

            float 概率 = 0;
            float 当前材料总数 = 0;
            float 所需材料数 = 字典.道具[升级后物品].所需材料数;

            //无尽梦魇所需材料增加
            if (游戏设置.游戏模式 == 游戏模式.无尽梦魇)
            {
                所需材料数 *= 2;
            }

            for (int i = 0; i < 最大材料数; i++)
            {
                if (i < 材料.Count)
                {
                    当前材料总数 += 字典.道具[材料[i]].所需材料数;
                }
            }
            // The ratio is the sum of the materials' own 所需材料数 over the upgraded item's; e.g. a
            // need of 10, doubled to 20 in 无尽梦魇, with materials worth 6 and 8 gives 14 / 20 = 0.7,
            // so the button stays disabled and shows 14 / 20.
            概率 = 当前材料总数 / 所需材料数;

            合成.Find("概率").Find("概率").GetComponent<Image>().fillAmount = 概率;

            // At 1 or more the upgrade button is enabled; the bar itself cannot show more than
            // full, since Image.fillAmount is limited to 0 to 1.
            if (概率 >= 1)
            {
                合成.Find("概率").Find("Text").GetComponent<Text>().text = "升级";
                合成.GetComponent<Button>().interactable = true;
            }
            else
            {
                合成.Find("概率").Find("Text").GetComponent<Text>().text = 当前材料总数 + " / " + 所需材料数;
                合成.GetComponent<Button>().interactable = false;
            }
        }
        //目标槽为空状态
        else
        {
            // Without a valid target, any chosen materials are dropped.
            材料 = new List<int>();

            目标槽.Find("图标").GetComponent<Image>().overrideSprite = 默认图片;
            描述.Find("图标").GetComponent<Image>().overrideSprite = 默认图片;
            描述.Find("名称").GetComponent<Text>().text = "";
            描述.Find("描述").GetComponent<Text>().text = "";

            合成.Find("概率").Find("概率").GetComponent<Image>().fillAmount = 0;
            合成.Find("概率").Find("Text").GetComponent<Text>().text = "不可用";
            合成.GetComponent<Button>().interactable = false;
        }
        //材料
        for (int i = 0; i < 最大材料数; i++)
        {
            if (i < 材料.Count)
            {
                材料槽.GetChild(i).Find("Image").GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[材料[i]].图片, typeof(Sprite)) as Sprite;
                材料槽.GetChild(i).gameObject.SetActive(true);
                // Slot objects are renamed to the material ID they show.
                材料槽.GetChild(i).name = 材料[i].ToString();
            }
            else
            {
                材料槽.GetChild(i).gameObject.SetActive(false);
            }
        }

        // The list offers upgradable items in target mode and all weapons and items in material
        // mode.
        switch (模式)
        {
            case 按下按钮.目标槽:
                武器列表.武器列表物体.GetComponent<武器列表>().刷新显示(寻找可升级道具(), 0);
                break;
            case 按下按钮.材料槽:
                武器列表.武器列表物体.GetComponent<武器列表>().刷新显示(寻找材料(), 0);
                break;
        }
    }

    /// <summary>
    /// 查找可升级道具
    /// </summary>
    /// <returns></returns>
    Dictionary<int, ObscuredInt> 寻找可升级道具()
    {
        Dictionary<int, ObscuredInt> 目标 = new Dictionary<int, ObscuredInt>();

        Dictionary<int, ObscuredInt> 武器 = 玩家状态.玩家武器;
        foreach (var item in 武器.Keys)
        {
            if (字典.道具升级.ContainsKey(item))
            {
                目标.Add(item, 武器[item]);
            }
        }
        Dictionary<int, ObscuredInt> 道具 = 玩家状态.玩家道具;
        foreach (var item in 道具.Keys)
        {
            if (字典.道具升级.ContainsKey(item))
            {
                目标.Add(item, 道具[item]);
            }
        }
        剔除已添加(目标);
        return 目标;
    }

    /// <summary>
    /// 查找所有武器
    /// </summary>
    /// <returns></returns>
    Dictionary<int, ObscuredInt> 寻找材料()
    {
        // Starts as a copy of the weapon counts, then adds every item count.
        Dictionary<int, ObscuredInt> 目标 = new Dictionary<int, ObscuredInt>(玩家状态.玩家武器);
        foreach (var item in 玩家状态.玩家道具.Keys)
        {
            目标.Add(item, 玩家状态.玩家道具[item]);
        }
        剔除已添加(目标);
        return 目标;
    }

    /// <summary>
    /// 剔除已经添加的物品
    /// </summary>
    /// <param name="物品表"></param>
    /// <returns></returns>
    Dictionary<int, ObscuredInt> 剔除已添加(Dictionary<int, ObscuredInt> 物品表)
    {
        // The target and each material count as one unit taken; an ID picked twice is subtracted
        // twice, and entries reaching 0 are removed, e.g. owning 2 with one chosen leaves 1 on
        // offer.
        List<int> 已添加 = new List<int>(材料);
        已添加.Add(待升级物品);

        foreach (var itemKey in 已添加)
        {
            if (物品表.ContainsKey(itemKey))
            {
                物品表[itemKey]--;
                if (物品表[itemKey] <= 0)
                {
                    物品表.Remove(itemKey);
                }
            }
        }
        return 物品表;
    }
}
