/*
 * A dropped item that grows in from zero width, becomes active after 1.5 seconds, then flies to
 * the player and is credited on arrival; it is destroyed after 30 seconds if not collected.
 * Following starts at once in several game modes, or when the player comes within 6 units, when 拾取
 * is called, or when the player touches it and has room. 设置ID sets the item, its level, its sprite
 * and its colour.
 */
using UnityEngine;

public class 道具箱 : MonoBehaviour
{
    [HideInInspector]
    public int ID = 1;
    private int 等级 = 1;
    道具种类 道具种类;
    Transform player;
    bool 跟随 = false;
    bool 启用 = false;
    /// <summary>
    /// 判断大小类是用来做道具掉落动画的，但实际应该所有都可以用掉落动画
    /// </summary>
    Vector3 size = Vector3.one;
    void Start()
    {
        Invoke("初始1秒不能拾取", 1.5f);
        player = 玩家状态.Player;
        size = this.transform.localScale;
        // x and y start at 0 so that 出现动画 can grow them back to the stored size; z keeps its
        // value.
        this.transform.localScale = new Vector3(0, 0, size.z);
        Destroy(this.gameObject, 30f);

    }
    void 初始1秒不能拾取()
    {
        启用 = true;

        switch (游戏设置.游戏模式)//判断以下是不是不用存档的变量，只和当前进程有关
        {
            case 游戏模式.无尽模式:
                跟随 = true;
                break;
            case 游戏模式.无尽梦魇:
                跟随 = true;
                break;
            case 游戏模式.多人模式_无尽:
                跟随 = true;
                break;
            case 游戏模式.防御模式:
                break;
            case 游戏模式.自定义模式:
                跟随 = true;
                break;

        }

    }
    void Update()
    {
        if (Vector3.Distance(this.transform.localScale, size) > 0.1f)
        {
            出现动画(size);
        }
        if (!启用)
        {
            return;
        }
        拾取动作();

    }
    void 拾取动作()
    {
        if (!跟随)
        {
            if (Vector3.Distance(player.position, transform.position) < 6f)
            {
                跟随 = true;
            }
        }
        if (跟随)
        {
            float 距离 = Vector3.Distance(this.transform.position, player.position);
            // Moves toward a point 8 units beyond the player on the far side, so the box keeps its
            // speed as it closes in. At the standard frame rate the factor 0.1·deltaTime·标准帧率 is
            // about 0.1 per frame. The item is collected once it is within 2 units.
            this.transform.position = Vector3.Lerp(this.transform.position, player.position - (this.transform.position - player.position).normalized * 8, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
            if (距离 < 2)
            {
                跟随 = false;
                武器升级(ID);
                触发事件.执行事件(new 事件_拾取道具类(道具ID: ID));
                Destroy(this.gameObject);
            }
        }
    }
    void 武器升级(int id)
    {
        // More than 4 held means at least 5. In that case 5 are removed and the upgrade target is
        // credited through a recursive call, so merges can chain; otherwise one is added. Example:
        // holding 5 gives −5 and one 合成ID; holding 3 gives 4.
        if (字典.道具升级.ContainsKey(id) && 玩家状态.玩家武器.ContainsKey(id) && (int)玩家状态.玩家武器[id] > 4)
        {
            玩家状态.道具数量变化(id, -5);//用于5个道具合成更高一级的道具(需要玩家持有这个道具4个，加上合成的那一个，一共5个)
            武器升级(字典.配件升级[id].合成ID);//迭代函数
        }
        else
        {
            玩家状态.道具数量变化(id, 1);
        }
    }

    public void 拾取()
    {
        if (!启用)
        {
            return;
        }
        跟随 = true;

    }
    ///<summary>
    /// 道具自动获取的方法
    /// </summary>
    void 自动拾取()
    {
        if (!跟随)
        {
            return;
        }
        if (Vector3.Distance(this.transform.position, player.position) < 0.5f)
        {
            跟随 = false;
            获取();
        }
        this.transform.position = Vector3.Lerp(this.transform.position, player.position, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
    }
    void 获取()
    {
        switch (道具种类)
        {
            case 道具种类.炮台:
                玩家状态.Player.GetComponent<玩家属性>().获得道具(new 炮台属性类(ID, 等级));
                break;

            case 道具种类.主动道具:

                Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform)) as Transform).SendMessage("创建道具", ID);


                break;
            case 道具种类.被动道具:

                Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform)) as Transform).SendMessage("创建道具", ID);

                break;
            case 道具种类.芯片:

                玩家状态.Player.GetComponent<玩家属性>().获得道具(new 炮台属性类(ID, 等级));
                break;
        }
        触发事件.执行事件(new 事件_拾取道具类(道具ID: ID));
        Destroy(this.gameObject);

    }
    /// <summary>
    /// 用于游戏开始时刷新道具后有个动画效果
    /// </summary>
    void 出现动画(Vector3 size)
    {
        // With the UI open, the box moves toward one third of its size by a fixed 0.1 per frame;
        // because Update compares against the full size, it keeps animating.
        if (UI管理.是否打开UI)
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, size / 3, 0.1f);
        }
        else
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, size, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
        }
    }

    public void 设置ID(int ID, 道具种类 道具种类)
    {
        this.ID = ID;
        // The level is the last digit of the ID, with 0 read as 10: ID 23 gives 3, ID 30 gives 10.
        this.等级 = ID % 10;
        if (this.等级 == 0)
        {
            this.等级 = 10;
        }
        this.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = Resources.Load(字典.道具[ID].图片, typeof(Sprite)) as Sprite;
        // The colour comes from the band whose half-open price range [最低价格, 最高价格) contains the
        // cost; a later matching band overwrites an earlier one.
        foreach (var 等级划分 in 商店系统.道具等级划分)
        {
            int 价格 = 字典.道具[ID].所需材料数;
            if (价格 < 等级划分.最高价格 && 价格 >= 等级划分.最低价格)
            {
                this.transform.Find("颜色背景").GetComponent<SpriteRenderer>().color = 等级划分.颜色;
            }
        }
        this.道具种类 = 道具种类;
    }

    public 炮台属性类 属性()
    {
        return new 炮台属性类(ID, 等级);
    }

    void OnTriggerEnter(Collider other)
    {
        if (!启用)
        {
            return;
        }
        if (other.tag == "Player")
        {

            bool 是否可拾取 = true;
            // Turrets and chips need room. The player's slots are scanned in order, and pickup is
            // allowed at the first empty or ID-0 slot, or as soon as the count of this ID seen so
            // far reaches the upgrade's 数量 minus 1. Example: slots [A, B, empty] and item A:
            // allowed at index 2.
            if (道具种类 == 道具种类.炮台 || 道具种类 == 道具种类.芯片)
            {
                是否可拾取 = false;
                int 同种道具数 = 0;
                for (int i = 0; i < 玩家属性.道具组.Length; i++)
                {
                    if (玩家属性.道具组[i] != null && 玩家属性.道具组[i].ID == ID)
                    {
                        同种道具数 += 1;
                    }

                    if (玩家属性.道具组[i] == null || 玩家属性.道具组[i].ID == 0
                        )
                    {
                        是否可拾取 = true;
                        break;
                    }
                    if (字典.配件升级.ContainsKey(ID) && 同种道具数 >= 字典.配件升级[ID].数量 - 1)
                    {//如果这个道具有升级条件 并且 玩家现有道具中该道具数量大于等于合成道具需要数量 那就可以拾取
                        是否可拾取 = true;
                        break;
                    }

                }


            }
            if (!是否可拾取)
            {
                return;
            }

            跟随 = true;
            this.transform.GetComponent<Collider>().enabled = false;
        }

    }

}
