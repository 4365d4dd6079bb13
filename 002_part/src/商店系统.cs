/*
 * Runs an in-game item shop: items from 字典.道具 are sorted into price tiers, a shelf is drawn at
 * random weighted by each tier's refresh odds, and the player can buy, sell back, refresh, enlarge
 * the shelf or raise the higher tiers' odds, all paid in materials through 玩家状态. Awake stores a
 * snapshot of the inspector tiers in the static 道具等级划分; 初始化 rebuilds the working 等级划分 from it,
 * resetting the odds while both arrays share the same item lists. Start calls 初始化, which one
 * second later strips excluded items and draws the first shelf. Every change ends in 刷新显示, which
 * redraws prices, shelf, odds and the weapon list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AntiCheatTK = CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// One price tier: items whose material cost lies in [最低价格, 最高价格) belong to it, and 当前刷新概率 is its
/// share of each slot's draw.
/// </summary>
[Serializable] public class 道具等级划分
{
    public string 等级名称;
    public Color32 颜色;
    public int 最低价格, 最高价格;
    public AntiCheatTK.ObscuredFloat 当前刷新概率;
    [HideInInspector] public List<int> 物品组;
    public Image 等级显示;
    public Text 概率显示;
    public 道具等级划分() { }
    /// <summary>
    /// The list and the two UI references are reference types, so a copy shares the same 物品组 list
    /// and components with its source.
    /// </summary>
    public 道具等级划分(道具等级划分 源)
    {
        this.等级名称 = 源.等级名称;
        this.颜色 = 源.颜色;
        this.最低价格 = 源.最低价格;
        this.最高价格 = 源.最高价格;
        this.当前刷新概率 = 源.当前刷新概率;
        this.物品组 = 源.物品组;
        this.等级显示 = 源.等级显示;
        this.概率显示 = 源.概率显示;
    }
}
public class 商店系统 : MonoBehaviour
{
    public static 商店系统 脚本;
    /// <summary>
    /// Snapshot of the inspector tiers taken in Awake; 初始化 copies from it to undo upgrades.
    /// </summary>
    public static 道具等级划分[] 道具等级划分;

    [SerializeField] AntiCheatTK.ObscuredInt 当前商店容量 = 3;
    [SerializeField] AntiCheatTK.ObscuredInt 每次扩容提升 = 1,
        每次提升容量增加花费 = 1000, 每次刷新增加花费 = 1000, 每次升级增加花费 = 1000,
        当前提升容量_花费 = 1000, 当前刷新_花费 = 1000, 当前升级_花费 = 1000;
    [SerializeField] 道具等级划分[] 等级划分;
    [SerializeField] Transform 列表;
    [SerializeField] Text 材料数, 容量数, 升级价格, 扩容价格, 刷新价格;
    /// <summary>
    /// Shelf contents in slot order; it can hold IDs absent from 字典.道具, which the display pass
    /// drops.
    /// </summary>
    List<AntiCheatTK.ObscuredInt> 商店物品 = new List<AntiCheatTK.ObscuredInt>();

    Animator anim;
    public void 初始化()
    {
        当前商店容量 = 3;
        当前提升容量_花费 = 1000;
        当前刷新_花费 = 1000;
        当前升级_花费 = 1000;
        //初始化各等级的武器组
        foreach (道具等级划分 e in 等级划分) e.物品组.Clear();
        foreach (int ID in new Dictionary<int, 配件类>(字典.道具).Keys)
        {
            int level = 道具等级(ID);
            // 道具等级 returns 等级划分.Length when no tier covers the price, so such items are never
            // stocked.
            if (level < 等级划分.Length)
                等级划分[level].物品组.Add(ID);
        }

        //深拷贝数据
        等级划分 = new 道具等级划分[道具等级划分.Length];
        for (int i = 0; i < 道具等级划分.Length; i++)
            等级划分[i] = new 道具等级划分(道具等级划分[i]);

        //预处理，使得第一次点击刷新时的价格与初始化一致，从数据来讲第一次刷新后要加每次刷新增加花费
        当前刷新_花费 -= 每次刷新增加花费;

        // Invoke finds the method by its name string, so renaming it silently stops the exclusion
        // and the first draw.
        Invoke("排除不需要在商店刷新的物品", 1);
    }

    private void Awake()
    {
        脚本 = this;
        anim = transform.GetComponent<Animator>();

        //深拷贝数据
        道具等级划分 = new 道具等级划分[等级划分.Length];
        for (int i = 0; i < 道具等级划分.Length; i++)
            道具等级划分[i] = new 道具等级划分(等级划分[i]);
    }
    private void Start()
    {
        初始化();
    }

    /// <summary>
    /// Each exclusion entry removes at most one occurrence: a match is deleted from both lists and
    /// both indexes step back so shifted elements are rechecked. Editing the snapshot's lists edits
    /// the working tiers too, as they are shared.
    /// </summary>
    private void 排除不需要在商店刷新的物品()
    {
        List<int> 排除组 = new List<int>();
        排除组.Add(10219);
        foreach (道具等级划分 level in 道具等级划分)
        {
            for (int i = 0; i < level.物品组.Count; i++)
            {
                for (int j = 0; j < 排除组.Count; j++)
                {
                    if (level.物品组[i] == 排除组[j])
                    {
                        level.物品组.RemoveAt(i);
                        排除组.RemoveAt(j);
                        j--; i--;
                    }
                }
            }
        }
        按钮_刷新();
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    /// <summary>
    /// 关闭商店
    /// </summary>
    public void 关闭UI()
    {
        anim.SetBool("激活", false);
        武器列表.武器列表物体.GetComponent<武器列表>().打开(transform, 武器列表用途.丢弃, 玩家状态.玩家武器,
            玩家状态.最大道具数量, false);
    }
    /// <summary>
    /// 打开商店
    /// </summary>
    public void 打开UI()
    {
        // In 无尽梦魇 mode the shop does not open.
        if (游戏设置.游戏模式 == 游戏模式.无尽梦魇) return;
        //显示武器列表
        武器列表.武器列表物体.GetComponent<武器列表>().打开(transform, 武器列表用途.选中,
            new Dictionary<int, AntiCheatTK.ObscuredInt>(), 0, true);

        anim.SetBool("激活", true);
        刷新显示();
    }

    /// <summary>
    /// 商店系统购买
    /// </summary>
    /// <param name="item">物品项，名称为物品ID</param>
    public void 按钮_购买(Transform item)
    {
        // Shelf rows are named with their item ID by 刷新商店物品显示, so int.Parse throws if a row is
        // renamed.
        int ID = int.Parse(item.name);
        if (玩家状态.材料变化(-字典.道具[ID].所需材料数))
        {
            玩家状态.道具数量变化(ID, 1);
            // Only the first matching slot is removed, so a second copy of the same ID stays on
            // sale; a failed charge still redraws.
            for (int i = 0; i < 商店物品.Count; i++)
            {
                if ((int)商店物品[i] == ID)
                {
                    商店物品.RemoveAt(i);
                    break;
                }
            }
        }
        刷新显示();
    }
    /// <summary>
    /// 商店系统升级
    /// </summary>
    public void 按钮_升级()
    {
        if (玩家状态.材料变化(-当前升级_花费))
        {
            当前升级_花费 += 每次升级增加花费;

            //刷新概率变化
            int 回退到什么等级 = 0;
            // 右移百分比 is the odds still to collect from the lowest tiers, none of which drops below
            // 刷新概率最低; 剩余为0 sums the odds of the tiers after the giver.
            float 右移百分比 = 0.01f, 剩余为0 = 0.0f, 刷新概率最低 = 0.1f;
            // Example with odds 0.6, 0.3, 0.1: tier 0 gives 0.01 and falls to 0.59, 回退到什么等级
            // becomes 1, and 剩余为0 is 0.3 + 0.1 = 0.4.
            for (int i = 0; i < 等级划分.Length; i++)
            {
                var level = 等级划分[i];
                //还有增量则优先减低级刷新概率
                if (右移百分比 > 0f)
                { 
                    if (level.当前刷新概率 > 刷新概率最低 + 右移百分比)
                    {
                        level.当前刷新概率 -= 右移百分比;
                        右移百分比 = 0.0f;
                        // The tiers above the one that gave the last share receive the moved odds.
                        回退到什么等级 = i + 1;
                    }
                    else
                    {
                        // A tier that cannot give it all drops to the floor and passes on the
                        // rest; at 0.105 it gives 0.005 and the next tier gives the other 0.005.
                        右移百分比 -= level.当前刷新概率 - 刷新概率最低;
                        level.当前刷新概率 = 刷新概率最低;
                    }
                }
                else
                {
                    剩余为0 += level.当前刷新概率;
                }
            }
            if (剩余为0 <= 0)
            {
                // No tier above the one that gave holds any odds (or it is the top): it keeps the share.
                回退到什么等级 -= 1;
                剩余为0 = 等级划分[回退到什么等级].当前刷新概率;
            }
            // Continuing the example, tier 1 gains 0.3 / 0.4 * 0.01 = 0.0075 and tier 2 gains
            // 0.0025, so the odds still total 1.0.
            for (int i = 回退到什么等级; i < 等级划分.Length; i++)
            {
                var level = 等级划分[i];
                // Hands out 0.01 in proportion to each tier's share of 剩余为0, which sums only the
                // tiers after the one that gave (or the giver alone, when it keeps the share).
                level.当前刷新概率 += (float)level.当前刷新概率 / 剩余为0 * 0.01f;
            }

            刷新显示();
        }
    }
    /// <summary>
    /// 商店系统扩容
    /// </summary>
    public void 按钮_扩容()
    {
        if (玩家状态.材料变化(-当前提升容量_花费))
        {
            当前商店容量 += 每次扩容提升;
            当前提升容量_花费 += 每次提升容量增加花费;
            刷新显示();
        }
    }
    /// <summary>
    /// 商店系统刷新
    /// </summary>
    public void 按钮_刷新()
    {
        if (玩家状态.材料变化(-当前刷新_花费))
        {
            当前刷新_花费 += 每次刷新增加花费;
            商店物品 = new List<AntiCheatTK.ObscuredInt>();
            // Slots are drawn independently, so one ID can fill several slots.
            for (int i = 0; i < 当前商店容量; i++)
            {
                // The first tier whose running total exceeds rate wins; with odds 0.59, 0.3075,
                // 0.1025 a rate of 0.7 lands in tier 1. If the odds total no more than rate, or
                // the chosen tier is empty, the slot stays empty and the shelf ends up short.
                float rate = UnityEngine.Random.Range(0f, 1f), sum = 0f;
                for (int j = 0; j < 等级划分.Length; j++)
                {
                    var level = 等级划分[j];
                    sum += level.当前刷新概率;
                    if (rate < sum)
                    {
                        int index = UnityEngine.Random.Range(0, level.物品组.Count);                        
                        if (level.物品组.Count <= 0) break;
                        商店物品.Add(level.物品组[index]); break;
                    }
                }
            }
            if (游戏设置.游戏模式 == 游戏模式.防御模式)
            {
                // Defense mode pins the first two slots; a draw of fewer than two items gets them
                // added first.
                while (商店物品.Count < 2) 商店物品.Add(0);
                商店物品[0] = 10611;
                商店物品[1] = 10612;
            }
            刷新显示();
        }
    }

    private void 刷新显示()
    {
        刷新商店基础显示();
        刷新商店物品显示();
        刷新概率显示();

        // The merge uses Add, which throws if one ID is both a weapon and an item.
        var 全部物品 = new Dictionary<int, AntiCheatTK.ObscuredInt>(玩家状态.玩家武器);
        foreach (int key in 玩家状态.玩家道具.Keys)
        {
            全部物品.Add(key, 玩家状态.玩家道具[key]);
        }
        武器列表.武器列表物体.GetComponent<武器列表>().刷新显示(全部物品, 0);
    }
    private void 刷新商店物品显示()
    {
        // 位置 counts every shelf entry, skipped ones included, so the recorded positions point at
        // the entries to drop.
        int 位置 = 0;
        List<int> 移除商店物品位置 = new List<int>();
        foreach (AntiCheatTK.ObscuredInt e in 商店物品)
        {
            int ID = e;
            if (!字典.道具.ContainsKey(ID))
            {
                移除商店物品位置.Add(位置);
                位置++;
                continue;
            }

            Transform item;
            if (位置 >= 列表.childCount)
            {
                // Extra rows are cloned from the first child, so 列表 must always keep one row.
                item = Instantiate(列表.GetChild(0));
                item.SetParent(列表);
                item.localScale = Vector3.one;
            }
            else
            {
                item = 列表.GetChild(位置);
            }
            item.name = ID.ToString();
            item.GetComponent<Image>().color = 等级划分[道具等级(ID)].颜色;
            item.Find("名称").GetComponent<Text>().text = 字典.道具[ID].Name;
            item.Find("图标").GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[ID].图片, typeof(Sprite)) as Sprite;
            item.Find("材料").GetComponent<Text>().text = "" + 字典.道具[ID].所需材料数;
            item.gameObject.SetActive(true);

            位置++;
        }
        while (位置 < 列表.childCount)
        {
            列表.GetChild(位置).gameObject.SetActive(false); 位置++;
        }

        // Removing from the highest index down keeps the lower recorded indexes valid.
        for (int i = 移除商店物品位置.Count - 1; i >= 0; i--)
        {
            商店物品.RemoveAt(移除商店物品位置[i]);
        }
    }
    private void 刷新概率显示()
    {
        foreach (var level in 等级划分)
        {
            // Truncates to a tenth of a percent: 0.1025 gives 102.5, cut to 102, shown as 10.2%.
            float 概率百分比 = (int)((float)level.当前刷新概率 * 1000) * 0.1f;
            level.概率显示.text = "" + 概率百分比 + "%";
            level.等级显示.color = level.颜色;
        }        
    }
    private void 刷新商店基础显示()
    {
        材料数.text = 玩家状态.材料.ToString();
        int 实际容量 = 0;
        foreach (AntiCheatTK.ObscuredInt e in 商店物品)
        {
            int ID = e;
            if (字典.道具.ContainsKey(ID)) 实际容量++;
        }
        容量数.text = "" + 实际容量 + "/" + 当前商店容量;

        扩容价格.text = 当前提升容量_花费.ToString();
        升级价格.text = 当前升级_花费.ToString();
        刷新价格.text = 当前刷新_花费.ToString();
    }
    /// <summary>
    /// Returns the first tier whose range holds the price, 等级划分.Length if none does, and 0 for an
    /// unknown ID; with tiers [0, 500) and [500, 2000), a price of 700 gives 1 and 5000 gives 2.
    /// </summary>
    private int 道具等级(int ID)
    {
        if (!字典.道具.ContainsKey(ID)) return 0;
        int 价格 = 字典.道具[ID].所需材料数;
        int level = 0;
        foreach (道具等级划分 e in 等级划分) {
            if (e.最低价格 <= 价格 && 价格 < e.最高价格) break; level++;
        }
        return level;
    }

    /// <summary>
    /// Sells back one unit, or the whole stack for 10219, refunding the cost per unit; 3 units
    /// costing 200 return 600.
    /// </summary>
    public void 武器列表选中武器(int ID)
    {
        int 数量 = -1;
        if (ID == 10219)
        {
            数量 = -玩家状态.玩家道具[ID];
        }
        玩家状态.道具数量变化(ID, 数量);
        玩家状态.材料变化(字典.道具[ID].所需材料数 * -数量);
        刷新显示();
    }
}
