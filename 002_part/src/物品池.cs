/*
 * Builds the static 池 table, which maps every 物品池类型 to a list of item IDs, in Start from the tier
 * groups in 商店系统.道具等级划分. Each enum value gets an empty list first, so a lookup by any type finds a
 * list even when a tier is missing. Several pools are assigned the tier lists themselves, while
 * the chest and chip pools are new lists filled by appending IDs from several tiers. 加载配置 instead
 * appends fixed IDs, keeping only those present in 字典.道具.
 */
using System.Collections.Generic;
using UnityEngine;

public class 物品池 : MonoBehaviour
{
    private void Start()
    {
        // Replacing the dictionary drops anything the static initializer or an earlier Start put
        // in it.
        池 = new Dictionary<物品池类型, List<int>>();
        foreach (物品池类型 物品池 in System.Enum.GetValues(typeof(物品池类型)))
        {
            池.Add(物品池, new List<int>());
        }
        // 存储物品
        if (商店系统.道具等级划分.Length > 0)
        {
            // Assignment shares the tier's list object, so 最低级 and 武器_低级 both refer to tier 0's
            // list.
            池[物品池类型.最低级] = 商店系统.道具等级划分[0].物品组;
        }
        if (商店系统.道具等级划分.Length >= 1)
        {
            // This pool is a fixed three-ID list, set whenever at least one tier exists.
            池[物品池类型.低级] = new List<int>() { 10001, 10002, 10004 };
        }
        if (商店系统.道具等级划分.Length > 2)
        {
            池[物品池类型.中级] = 商店系统.道具等级划分[2].物品组;
        }
        if (商店系统.道具等级划分.Length > 3)
        {
            池[物品池类型.高级] = 商店系统.道具等级划分[3].物品组;
        }
        if (商店系统.道具等级划分.Length > 4)
        {
            池[物品池类型.最高级] = 商店系统.道具等级划分[4].物品组;
        }
        if (商店系统.道具等级划分.Length > 0)
        {
            池[物品池类型.武器_低级] = 商店系统.道具等级划分[0].物品组;
        }
        if (商店系统.道具等级划分.Length > 1)
        {
            池[物品池类型.武器_中级] = 商店系统.道具等级划分[1].物品组;
        }
        if (商店系统.道具等级划分.Length > 2)
        {
            池[物品池类型.武器_高级] = 商店系统.道具等级划分[2].物品组;
        }
        // The chest pools gather tiers 0 to 3, the chip pool tiers 2 to 4 (those that exist).
        for (int i = 0; i < 4; ++i)
        {
            // Tiers past the array end are skipped, so with two tiers the chest pools hold only
            // tiers 0 and 1.
            if (i < 商店系统.道具等级划分.Length)
                foreach (int item_id in 商店系统.道具等级划分[i].物品组)
                {
                    池[物品池类型.宝箱_武器].Add(item_id);
                }
        }
        // Fills a separate list with the same contents as 宝箱_武器, so both chest pools start equal.
        for (int i = 0; i < 4; ++i)
        {
            if (i < 商店系统.道具等级划分.Length)
                foreach (int item_id in 商店系统.道具等级划分[i].物品组)
                {
                    池[物品池类型.宝箱_道具].Add(item_id);
                }
        }
        //芯片
        for (int i = 2; i < 5; ++i)
        {
            // The chip pool starts at tier 2, so with fewer than three tiers it stays empty, and a
            // pool-based 掉落物品 call then spawns nothing.
            if (i < 商店系统.道具等级划分.Length)
                foreach (int item_id in 商店系统.道具等级划分[i].物品组)
                {
                    池[物品池类型.芯片].Add(item_id);
                }
        }
    }
    private void 加载配置()
    {
        this.添加物品池(物品池类型.最低级, new int[] { 10001, 10002, 10003, 10004, 10005 });
        this.添加物品池(物品池类型.低级, new int[] { 10006, 10202, 10203, 10205, 10503, 10505, 10204 });
        this.添加物品池(物品池类型.中级, new int[] { 10206, 10211, 10212, 10213, 10214, 10501, 10502, 10504, 10506, 10505 });
        this.添加物品池(物品池类型.高级, new int[0] );
        this.添加物品池(物品池类型.最高级, new int[] { 10507, 10508 });
        //武器池
        this.添加物品池(物品池类型.武器_低级, new int[] { 1, 11, 21 });
        this.添加物品池(物品池类型.武器_中级, new int[] { 2, 12, 22, 41, 61, 1001 });
        this.添加物品池(物品池类型.武器_高级, new int[] { 62, 71, 81, 91, 101 });
        //芯片池
        this.添加物品池(物品池类型.芯片, new int[] { 9001, 9021 });
        //抽奖池
        this.添加物品池(物品池类型.抽奖机, new int[] { 10001, 10002,10003,10004,10005,
        10006,10202,10203,10204,10205,10206,10207,10208,10209,10210,
        10211,10212,10213,10214,10501,10502,10503,10504,10505,10506 });
        //宝箱
        this.添加物品池(物品池类型.宝箱_道具, new int[] { 10001, 10002,10003,10004,10005,
        10006,10202,10203,10204,10205,10206,10207,10208,10209,10210,
        10211,10212,10213,10214,10501,10502,10503,10504,10505,10506 });
        this.添加物品池(物品池类型.宝箱_武器, new int[] { 1, 2, 11, 12, 14, 21, 22, 41, 61, 71, 81, 91, 101, 1001});
    }

    private void 添加物品池(物品池类型 类型, int[] 物品组ID)
    {
        for (int i = 0; i < 物品组ID.Length; ++i)
        {
            //如果ID有效，则添加
            if (字典.道具.ContainsKey(物品组ID[i]))
            {
                // Appends to the type's current list, so appending to a pool that Start set to a
                // tier's list also appends to that tier's list.
                池[类型].Add(物品组ID[i]);
            }
        }
    }
    /// <summary>
    /// Static and shared by all instances; readers such as 物品掉落 index it directly by type.
    /// </summary>
    public static Dictionary<物品池类型, List<int>> 池 = new Dictionary<物品池类型, List<int>>();
}
