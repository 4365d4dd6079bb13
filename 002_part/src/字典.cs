/*
 * Static lookup tables for items, upgrade links, vehicle types, chests and key bindings, filled in
 * Awake. Awake replaces every table except 武器槽图标数据 with an empty one. It then loads items first,
 * then upgrades, which check items, then vehicles, keys and chests, and last it marks the vehicles
 * listed in the saved unlock record. Other code reads the static fields directly, so they hold
 * data only after this component's Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
public class 字典 : MonoBehaviour {
    //武器槽图标数据
    public static Dictionary<配件部位, 武器图标数据> 武器槽图标数据 = new Dictionary<配件部位, 武器图标数据>();
    //物品列表
    public static Dictionary<int, 配件类> 道具 = new Dictionary<int, 配件类>();
    //物品升级
    public static Dictionary<int, 配件升级类> 配件升级 = new Dictionary<int, 配件升级类>();
    //道具升级
    public static Dictionary<int, int> 道具升级 = new Dictionary<int, int>();

    //物品列表
    public static Dictionary<int, 配件类> 召唤 = new Dictionary<int, 配件类>();
    /// <summary>
    /// Vehicle ID to parameters. IDs are grouped by hundreds, and each group shares one 操作模式 (1–2
    /// 经典, 101–102 战机, 201–202 战机1, 301 猎手, 401 坦克, 501 虫王, 601 飞碟).
    /// </summary>
    public static Dictionary<int, 机型参数类> 机型 = new Dictionary<int, 机型参数类>();
    public static Dictionary<KeyCode, string> 按键名称 = new Dictionary<KeyCode, string>();
    /// <summary>
    /// Maps each 自定义按键 action to its bound key.
    /// </summary>
    public static Dictionary<自定义按键, KeyCode> 自定义按键组 = new Dictionary<自定义按键, KeyCode>();
    public static Dictionary<宝箱等级类型, 宝箱参数类> 宝箱 = new Dictionary<宝箱等级类型, 宝箱参数类>();
    /// <summary>
    /// New dictionaries are assigned first so that the Add calls below, which throw on a key that
    /// is already present, always start from empty tables.
    /// </summary>
    void Awake() {
        道具 = new Dictionary<int, 配件类>();
        配件升级 = new Dictionary<int, 配件升级类>();
        召唤 = new Dictionary<int, 配件类>();
        机型 = new Dictionary<int, 机型参数类>();
        按键名称 = new Dictionary<KeyCode, string>();
        自定义按键组 = new Dictionary<自定义按键, KeyCode>();
        宝箱 = new Dictionary<宝箱等级类型, 宝箱参数类>();
        道具升级 = new Dictionary<int, int>();

        // Order matters: 加载配件升级 tests IDs against 道具, and 读取文件记录 needs 机型 filled.
        加载道具();
        加载配件升级();
        加载机型参数();
        加载自定义按键();
        加载按键名称();
        加载宝箱();
        读取文件记录();
    }

    /// <summary>
    /// Sets 解锁 only for IDs that exist in 机型, so unknown IDs in the record are skipped.
    /// </summary>
    void 读取文件记录() {
        var 已解锁 = 机型参数类.读取战机解锁文档();
        foreach (var id in 已解锁) {
            if (机型.ContainsKey(id)) {
                机型[id].解锁 = true;
            }
        }
    }

    void 加载宝箱() {
        // Each level gets a number that rises with the level (800, 2000, 12000, 100000) and two
        // item pools.
        宝箱.Add(宝箱等级类型.低级, new 宝箱参数类(宝箱等级类型.低级, 800, new 物品池类型[] { 物品池类型.武器_低级, 物品池类型.最低级 }));
        宝箱.Add(宝箱等级类型.普通, new 宝箱参数类(宝箱等级类型.普通, 2000, new 物品池类型[] { 物品池类型.武器_中级, 物品池类型.低级 }));
        宝箱.Add(宝箱等级类型.史诗, new 宝箱参数类(宝箱等级类型.史诗, 12000, new 物品池类型[] { 物品池类型.武器_高级, 物品池类型.高级 }));
        宝箱.Add(宝箱等级类型.传说, new 宝箱参数类(宝箱等级类型.传说, 100000, new 物品池类型[] { 物品池类型.武器_高级, 物品池类型.最高级 }));
    }

    /// <summary>
    /// Only the interaction key is bound, so an indexer lookup of any other 自定义按键 throws
    /// KeyNotFoundException.
    /// </summary>
    void 加载自定义按键() {
        自定义按键组.Add(自定义按键.交互, KeyCode.F);
    }

    /// <summary>
    /// Readable text for Space, Shift, the three mouse buttons and the arrow keys.
    /// </summary>
    void 加载按键名称() {
        按键名称.Add(KeyCode.Space, "Space");
        按键名称.Add(KeyCode.LeftShift, "Shift");
        按键名称.Add(KeyCode.Mouse0, "左键");
        按键名称.Add(KeyCode.Mouse1, "右键");
        按键名称.Add(KeyCode.Mouse2, "中键");
        按键名称.Add(KeyCode.UpArrow, "↑");
        按键名称.Add(KeyCode.DownArrow, "↓");
        按键名称.Add(KeyCode.RightArrow, "→");
        按键名称.Add(KeyCode.LeftArrow, "←");
    }
    /// <summary>
    /// Each vehicle is added, and its 描述 is then set through the indexer. The entries whose last
    /// constructor argument is false (2, 102, 202, 501) also get a 解锁条件说明.
    /// </summary>
    void 加载机型参数() {
        机型.Add(1, new 机型参数类(1, "战车", 2000, 80, 8f, 2f, 操作模式.经典, 1000, 20, true));
        机型[1].描述 = "特殊的记忆装甲可在能量充足时快速修复装甲。";
        机型.Add(2, new 机型参数类(2, "战车-移动堡垒", 4000, 80, 7f, 1.8f, 操作模式.经典, 1000, 30, false));
        机型[2].描述 = "传说:人类守护神在与恶魔虫族在攻破第37层最终失败,但从那取回的材料和技术制作出了太最强的机甲";
        机型[2].解锁条件说明 = "在梦魇模式中至少打到37关";
        机型.Add(101, new 机型参数类(101, "战机", 1000, 200, 8f, 2f, 操作模式.战机, 1000, 20, true));
        机型[101].描述 = "拥有的高速引擎可短时间提高速度快速脱离战场";

        机型.Add(102, new 机型参数类(102, "战机_风暴雨燕", 500, 200, 9f, 2f, 操作模式.战机, 1000, 20, false));
        机型[102].描述 = "拥有的高速引擎可短时间提高速度,并使用机体撞击造成巨额伤害,由人类设计师 Orin VALE 设计完成";
        机型[102].解锁条件说明 = "使用战机突破梦魇模式20关";

        机型.Add(201, new 机型参数类(201, "A1", 2000, 100, 9.5f, 2f, 操作模式.战机1, 1000, 20, true));
        机型[201].描述 = "引擎可短距离内穿梭空间是躲避子弹袋好手段，并且拥有四自瞄机动炮塔凹槽，极其具有杀伤力。";

        机型.Add(202, new 机型参数类(202, "A1-冠军的荣耀", 2000, 100, 9.5f, 2f, 操作模式.战机1, 1000, 20, false));
        机型[202].描述 = "在人类还是和平时期的时候,举办过第一届战车比赛,这就是为了奖励冠军'沉默寡言的林远舟'特地制作的战机";
        机型[202].解锁条件说明 = "获得排行榜冠军.";

        机型.Add(301, new 机型参数类(301, "猎手", 2000, 100, 8f, 2f, 操作模式.猎手, 1000, 20, true));
        机型[301].描述 = "拥有不错的速度和多数量的机动炮台凹槽，并且可以发射数个火箭弹作为防御手段，是一个强力的尖端载具武器。";

        机型.Add(401, new 机型参数类(401, "坦克", 5000, 0, 7f, 2f, 操作模式.坦克, 1000, 25, true));
        机型[401].描述 = "拥有一架双炮筒158MM滑膛炮，且有着所有尖端载具武器最多的机动炮塔凹槽，是一个强力的载具武器。";
        机型.Add(501, new 机型参数类(501, "虫王", 10000, 0, 7f, 2f, 操作模式.虫王, 1000, 10, false));
        机型[501].描述 = "用于50%和高额的生命值,并且召唤的每一段身体触碰到敌人时都能造成毒伤害";
        机型[501].解锁条件说明 = "在梦魇模式中使用毒来击败虫王.";

        机型.Add(601, new 机型参数类(601, "飞碟", 1000, 0, 8f, 2f, 操作模式.飞碟, 1000, 25, true));
        机型[601].描述 = "全部炮台都是自动瞄准的先进载具,最适合新手";
        机型[601].解锁条件说明 = "";
    }

    /// <summary>
    /// Links ID i to i+1 with 数量 3. The first run of loops shares i, so it covers 1–109 without a
    /// gap; later runs reset i to 121, 131, 201, 211, 221, 231, 1001, 9001 and 9021. 配置配件升级
    /// throws away links whose target is not an item, so each chain stops at the last level defined.
    /// Example: 1→2, 2→3 and 3→4 are kept, while 4→5 is dropped because item 5 does not exist.
    /// </summary>
    void 加载配件升级() {
        //轨道炮
        int i = 1;
        for (; i < 10; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        //机枪
        for (; i < 20; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        //散弹
        for (; i < 30; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 40; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 50; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 60; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 70; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 80; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 90; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 100; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        for (; i < 110; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        // IDs 110–120 are skipped; in this range only 121→122 survives the item check.
        i = 121;
        for (; i < 130; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 131;
        //能量护盾
        for (; i < 140; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 201;
        //喷火
        for (; i < 210; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 211;
        for (; i < 220; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 221;
        for (; i < 230; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 231;
        for (; i < 240; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 1001;
        //战斗机器人
        for (; i < 1010; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 9001;
        //虫类攻击器
        for (; i < 9010; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
        i = 9021;
        //播种器
        for (; i < 9030; i++) {
            配置配件升级(new 配件升级类(i, 3, i + 1));
        }
    }

    /// <summary>
    /// The two tables use different tests: 配件升级 needs only the target to be an item, while 道具升级
    /// needs both ends. Example: 10→11 enters 配件升级 because 11 is 机枪Lv1, but it stays out of 道具升级
    /// because 10 is not an item; 20→21, 40→41 and 60→61 behave the same way.
    /// </summary>
    void 配置配件升级(配件升级类 升级) {
        if (道具.ContainsKey(升级.合成ID)) {
            // Each ID is visited at most once across the loops, so Add never sees a duplicate
            // here.
            配件升级.Add(升级.ID, 升级);
        }
        if (道具.ContainsKey(升级.ID) && 道具.ContainsKey(升级.合成ID)) {
            道具升级.Add(升级.ID, 升级.合成ID);
        }
    }

    /// <summary>
    /// Fills 道具. Turret IDs are grouped by tens per weapon with the level in the last digit,
    /// support units sit at 1000 and above, and passive items sit at 10000 and above. The IDs must
    /// stay unique, and the upgrade loops depend on these numbers.
    /// </summary>
    void 加载道具() {
        // 轨道炮
        配置道具(new 配件类(1, "轨道炮Lv1", "123", "1", 100, 道具种类.炮台, 配件部位.攻击A));
        // Within a weapon the group string stays the same, and the numeric argument grows sixfold
        // per level (100, 600, 3600, 21600).
        配置道具(new 配件类(2, "轨道炮Lv2", "123", "1", 600, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(3, "轨道炮Lv3", "123", "1", 3600, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(4, "轨道炮Lv4", "123", "1", 21600, 道具种类.炮台, 配件部位.攻击A));
        //机枪
        配置道具(new 配件类(11, "机枪Lv1", "123", "2", 500, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(12, "机枪Lv2", "123", "2", 3000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(13, "机枪Lv3", "123", "2", 18000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(14, "机枪Lv4", "123", "2", 108000, 道具种类.炮台, 配件部位.攻击A));
        //散弹
        配置道具(new 配件类(21, "散弹Lv1", "123", "3", 300, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(22, "散弹Lv2", "123", "3", 1800, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(23, "散弹Lv3", "123", "3", 10800, 道具种类.炮台, 配件部位.攻击A));
        //电塔
        配置道具(new 配件类(41, "电塔Lv1", "123", "5", 1000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(42, "电塔Lv2", "123", "5", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(43, "电塔Lv3", "123", "5", 36000, 道具种类.炮台, 配件部位.攻击A));
        //火箭
        配置道具(new 配件类(61, "导弹发射架Lv1", "123", "7", 2000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(62, "导弹发射架Lv2", "123", "7", 12000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(63, "导弹发射架Lv3", "123", "7", 72000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(64, "导弹发射架Lv4", "123", "7", 432000, 道具种类.炮台, 配件部位.攻击A));
        //电能炮
        配置道具(new 配件类(71, "电能炮Lv1", "123", "8", 2000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(72, "电能炮Lv2", "123", "8", 12000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(73, "电能炮Lv3", "123", "8", 72000, 道具种类.炮台, 配件部位.攻击A));
        //黑洞发射器
        配置道具(new 配件类(81, "黑洞发射器Lv1", "123", "9", 1000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(82, "黑洞发射器Lv2", "123", "9", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(83, "黑洞发射器Lv3", "123", "9", 36000, 道具种类.炮台, 配件部位.攻击A));
        //地雷
        配置道具(new 配件类(91, "地雷发射器Lv1", "123", "10", 1000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(92, "地雷发射器Lv2", "123", "10", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(93, "地雷发射器Lv3", "123", "10", 36000, 道具种类.炮台, 配件部位.攻击A));
        //激光
        配置道具(new 配件类(101, "激光Lv1", "123", "11", 2000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(102, "激光Lv2", "123", "11", 12000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(103, "激光Lv3", "123", "11", 72000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(104, "激光Lv4", "123", "11", 432000, 道具种类.炮台, 配件部位.攻击A));
        //药理协议
        配置道具(new 配件类(111, "修复光线Lv1", "123", "12", 50000, 道具种类.炮台, 配件部位.医疗));
        //维修站
        配置道具(new 配件类(121, "维修站Lv1", "123", "13", 85000, 道具种类.炮台, 配件部位.医疗));
        配置道具(new 配件类(122, "维修站Lv2", "123", "13", 510000, 道具种类.炮台, 配件部位.医疗));
        //能量护盾
        配置道具(new 配件类(131, "能量护盾Lv1", "123", "14", 25000, 道具种类.炮台, 配件部位.通用));
        配置道具(new 配件类(132, "能量护盾Lv2", "123", "14", 150000, 道具种类.炮台, 配件部位.通用));

        //喷火
        配置道具(new 配件类(201, "喷火器Lv1", "123", "21", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(202, "喷火器Lv2", "123", "21", 36000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(203, "喷火器Lv3", "123", "21", 216000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(211, "蜂巢Lv1", "123", "22", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(212, "蜂巢Lv2", "123", "22", 36000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(213, "蜂巢Lv3", "123", "22", 216000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(221, "酸液炮Lv1", "123", "23", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(222, "酸液炮Lv2", "123", "23", 36000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(223, "酸液炮Lv3", "123", "23", 216000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(231, "榴弹发射器Lv1", "123", "24", 6000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(232, "榴弹发射器Lv2", "123", "24", 36000, 道具种类.炮台, 配件部位.攻击A));
        配置道具(new 配件类(233, "榴弹发射器Lv3", "123", "24", 216000, 道具种类.炮台, 配件部位.攻击A));

        // C# has no octal literals, so the leading zero leaves 045000 equal to decimal 45000.
        配置道具(new 配件类(1001, "战斗无人机MK1", "123", "1001", 045000, 道具种类.炮台, 配件部位.支援));
        配置道具(new 配件类(1002, "战斗无人机MK2", "123", "1001", 270000, 道具种类.炮台, 配件部位.支援));
        配置道具(new 配件类(1011, "维修无人机", "123", "1002", 055000, 道具种类.炮台, 配件部位.支援));

        //被动道具
        配置道具(new 配件类(10001, "推进器", "123", 15000, 道具种类.被动道具));
        配置道具(new 配件类(10002, "装甲板", "123", 05000, 道具种类.被动道具));
        配置道具(new 配件类(10004, "武装", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10202, "齿轮", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10203, "维修包", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10204, "追击火箭", "123", 20000, 道具种类.被动道具));
        配置道具(new 配件类(10205, "饮血", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10211, "灵魂收割", "123", 20000, 道具种类.被动道具));
        配置道具(new 配件类(10213, "S", "123", 50000, 道具种类.被动道具));
        配置道具(new 配件类(10214, "M", "123", 50000, 道具种类.被动道具));
        配置道具(new 配件类(10215, "引爆器", "123", 30000, 道具种类.被动道具));
        配置道具(new 配件类(10216, "血包", "123", 30000, 道具种类.被动道具));
        配置道具(new 配件类(10217, "能量包", "123", 30000, 道具种类.被动道具));
        配置道具(new 配件类(10218, "快速射击", "123", 30000, 道具种类.被动道具));
        配置道具(new 配件类(10219, "货币1000", "123", 1000, 道具种类.被动道具));
        配置道具(new 配件类(10501, "玻璃装甲", "123", 100000, 道具种类.被动道具));
        配置道具(new 配件类(10502, "高温装甲", "123", 20000, 道具种类.被动道具));
        配置道具(new 配件类(10503, "重型装甲", "123", 30000, 道具种类.被动道具));
        配置道具(new 配件类(10505, "献血存储", "123", 5000, 道具种类.被动道具));
        配置道具(new 配件类(10506, "备用能源", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10601, "α战机", "123", 50000, 道具种类.被动道具));
        配置道具(new 配件类(10602, "喷气战斗机", "123", 50000, 道具种类.被动道具));
        配置道具(new 配件类(10611, "固定炮台", "123", 10000, 道具种类.被动道具));
        配置道具(new 配件类(10612, "零件回收机", "123", 10000, 道具种类.被动道具));
        if (游戏设置.打开调试模式) {
            // This entry exists only if 游戏设置.打开调试模式 is true when Awake runs.
            配置道具(new 配件类(100001, "作弊属性", 道具种类.被动道具));
        }
    }

    void 配置道具(配件类 配件) {
        // Dictionary.Add throws ArgumentException on an ID that is already present, so every ID
        // may be configured only once per load.
        道具.Add(配件.ID, 配件);
    }
}
