/*
 * Inventory panel with a single instance, which other scripts reach through statics set in Awake.
 * 打开 records the object that opened the panel and what clicks should do, then calls 刷新显示. 刷新显示
 * sorts the given items, fills reused or cloned rows, hides the leftover rows and updates the
 * totals. A row click either opens the discard window or sends "武器列表选中武器" back to the opener.
 * Discarding lowers the count, spawns drops at the player and refreshes the list. Each frame, the
 * animator's "激活" flag follows UI管理.是否打开UI.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class 武器列表 : MonoBehaviour {
	/// <summary>
	/// Set in Awake; other scripts such as the weapon-slot markers reach the panel through these
	/// statics, so only one panel should exist.
	/// </summary>
	public static 武器列表 脚本;
	//定义为static ，只能指向一种脚本
	public static Transform 武器列表物体; 

	[SerializeField] Transform 丢弃窗口;
	[SerializeField] Transform 内容列表;
	[SerializeField] Text 武器数量;
	[SerializeField] Text 升级数量;
	[SerializeField] Text 道具数量;

	Animator anim;
	Transform 触发物体;
	/// <summary>
	/// Decides what 物品按钮 does with a clicked row; set by each 打开 call.
	/// </summary>
	武器列表用途 用途;
	bool 打开价格;
	/// <summary>
	/// Last value seen from UI管理.是否打开UI, so the animator is only touched when that value changes.
	/// </summary>
	bool 已打开;

	void Awake() //自身在赋值，其他武器激活的时候需要通过变量调用自身脚本
	{
		脚本 = this;
		武器列表物体 = transform;
	}

	void Start () 
	{
        anim = transform.GetComponent<Animator>();
	}

	void Update () 
    {
        开关控制(UI管理.是否打开UI);
	}

	public void 打开(Transform 物体 , 武器列表用途 用途 ,Dictionary<int ,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 道具组, int 最大道具数量 , bool 打开价格 = false)
	{
		anim.SetBool ("激活", true);

		触发物体 = 物体;
		this.用途 = 用途;
		this.打开价格 = 打开价格;
		刷新显示(道具组 , 最大道具数量);
	}

    /// <summary>
    /// ID waiting for confirmation in the discard window; set by 丢弃 and read by both discard
    /// buttons.
    /// </summary>
    int 丢弃物品ID;
	public void 刷新显示(Dictionary<int ,CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 道具组, int 最大道具数量)
    {
        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 临时道具与炮台 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(道具组);
        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 炮台 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();
        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 芯片 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();

        // Sorting pass: IDs above 10000 go to 炮台; other IDs go to 芯片 in order of last digit 1 to
        // 9. Example: keys 23, 12, 11 become 11, 12, 23. IDs of 10000 or less that end in 0, or
        // are negative, match no pass and are not listed.
        for (int s = 1; s < 10; s++)
        {
            foreach (var item in 临时道具与炮台)
            {
                if (item.Key > 10000)
                {
                    // The outer loop runs nine times, so each turret is seen repeatedly; the
                    // ContainsKey checks keep one entry per ID.
                    if (!炮台.ContainsKey(item.Key))
                        炮台.Add(item.Key, item.Value);
                }
                else if (item.Key % 10 == s)
                {
                    if (!芯片.ContainsKey(item.Key))
                        芯片.Add(item.Key, item.Value);
                }
            }
        }

        临时道具与炮台 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();
        // Chips are inserted first and turrets after, into a new dictionary, which sets the row
        // order below.
        foreach (var item in 芯片.Keys)
        {
            临时道具与炮台.Add(item, 芯片[item]);
        }
        foreach (var item in 炮台.Keys)
        {
            临时道具与炮台.Add(item, 炮台[item]);
        }

        int 已用行数 = 0;
        foreach (int ID in 临时道具与炮台.Keys)
        { 
			Transform 标签;
			// Rows are reused by index, and row 0 is cloned when the list runs short, so row 0
			// must exist.
			if (已用行数 >= 内容列表.childCount) {
				标签 = Instantiate (内容列表.GetChild (0));
				标签.SetParent (内容列表);
				标签.localScale = Vector3.one;
			} else {
				标签 = 内容列表.GetChild (已用行数);
			}

            //有这个ID，满足显示条件
            if (字典.道具.ContainsKey (ID)) {
				配件类 数据 = 字典.道具 [ID];
				标签.name = ID.ToString ();
				标签.Find ("图标").GetComponent<Image>().overrideSprite = Resources.Load(数据.图片 ,typeof(Sprite)) as Sprite;
				标签.Find ("名称").GetComponent<Text> ().text = 数据.Name;
				标签.Find ("描述").GetComponent<Text> ().text = 数据.描述;
				标签.Find ("数量").GetComponent<Text> ().text = 临时道具与炮台 [ID].ToString();
				
				if (打开价格) {
					标签.Find ("材料").GetComponent<Text> ().text = 数据.所需材料数.ToString ();
					标签.Find ("材料").gameObject.SetActive (true);
				} else {
					标签.Find ("材料").gameObject.SetActive (false);
				}

				标签.gameObject.SetActive (true);

				已用行数++;
			}
        }
        //关闭不需要的显示
        for (; 已用行数 < 内容列表.childCount; 已用行数++)
        {
            内容列表.GetChild(已用行数).gameObject.SetActive(false);
        }

        int 武器总数 = 0;
        // The total counts every listed ID, including any without a 字典.道具 entry; each key of the
        // sorted copy comes from 道具组, so this lookup finds it.
        foreach (int ID in 临时道具与炮台.Keys)
        {
            武器总数 += 道具组[ID];
        }

        武器数量.text = 武器总数.ToString();
		最大道具数量.ToString (); 
		道具数量.text = 武器总数.ToString();
    }

	//使用默认数据刷新列表
	public void 刷新武器列表_默认数据()
	{ 
		// Merges weapons and items into one map; Dictionary.Add throws if the same ID is in both.
		Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 全部物品 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(玩家状态.玩家武器);
		foreach (var item in 玩家状态.玩家道具.Keys) {
			全部物品.Add (item, 玩家状态.玩家道具[item]);
		}
		// Opens in discard mode without prices, with this panel as the opener.
		打开 (transform, 武器列表用途.丢弃	, 全部物品 ,玩家状态.最大道具数量 , false);
	}

	void 开关控制(bool 激活) //参数为父物体的激活状态
	{ 
		// Acting only on a change lets Update call this every frame without restarting the
		// animation.
		if (激活 && !已打开) {
			已打开 = true;
			anim.SetBool ("激活", true);
		} else if (!激活 && 已打开) {
			已打开 = false;
			关闭 ();
		}
	}

	public void 关闭()	//开关控制中调用
    {
        anim.SetBool("激活", false);
    }

	public void 物品按钮(Transform item)
	{
		// Row names hold the item ID, set in 刷新显示.
		int ID = int.Parse (item.name);
		switch (用途)
		{
		case 武器列表用途.丢弃:
				丢弃(ID , item);
			break;
		case 武器列表用途.安装武器:
			使用(ID);
			break;
		case 武器列表用途.选中:
			使用(ID);
			break;
		}
	}

    public void 按钮_丢弃一个()
    {
        // Does nothing if the ID is in neither inventory or has no 字典.道具 entry, for example after
        // the last unit was dropped.
        if ((!玩家状态.玩家武器.ContainsKey(丢弃物品ID) && !玩家状态.玩家道具.ContainsKey(丢弃物品ID)) || !字典.道具.ContainsKey(丢弃物品ID))
            return;

        玩家状态.道具数量变化(丢弃物品ID, -1);
        // The drop spawns one unit along the player's up axis from the player's position.
        物品掉落.掉落物品(丢弃物品ID, 玩家状态.Player.position + 玩家状态.Player.up * 1, 20);
        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 全部物品 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(玩家状态.玩家武器);
        foreach (var item in 玩家状态.玩家道具.Keys)
        {
            全部物品.Add(item, 玩家状态.玩家道具[item]);
        }
        刷新显示(全部物品, 玩家状态.最大道具数量);
        按钮_取消丢弃();
    }

    public void 按钮_丢弃全部()
    {
        if ((!玩家状态.玩家武器.ContainsKey(丢弃物品ID) && !玩家状态.玩家道具.ContainsKey(丢弃物品ID)) || !字典.道具.ContainsKey(丢弃物品ID))
            return;

        int 丢弃数量 = 0;

        道具种类 种类 = 字典.道具[丢弃物品ID].道具种类;
        // The item kind decides which inventory supplies the count; if the ID is not held in that
        // inventory, 丢弃数量 stays 0 and nothing drops.
        if (种类 == 道具种类.主动道具 || 种类 == 道具种类.被动道具)
        {
            if (玩家状态.玩家道具.ContainsKey(丢弃物品ID))
                丢弃数量 = 玩家状态.玩家道具[丢弃物品ID];
        }
        if (种类 == 道具种类.炮台 || 种类 == 道具种类.芯片)
        {
            if (玩家状态.玩家武器.ContainsKey(丢弃物品ID))
                丢弃数量 = 玩家状态.玩家武器[丢弃物品ID];
        }

        玩家状态.道具数量变化(丢弃物品ID, -丢弃数量);

        // One drop per unit, so a stack of 5 spawns 5 separate pickups.
        for (int i = 0; i < 丢弃数量; i++)
        {
            物品掉落.掉落物品(丢弃物品ID, 玩家状态.Player.position + 玩家状态.Player.up * 1, 20);
        }

        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 全部物品 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(玩家状态.玩家武器);
        foreach (var item in 玩家状态.玩家道具.Keys)
        {
            全部物品.Add(item, 玩家状态.玩家道具[item]);
        }
        刷新显示(全部物品, 玩家状态.最大道具数量);
        按钮_取消丢弃();
    }

    public void 按钮_取消丢弃()
    {
        丢弃窗口.gameObject.SetActive(false);
    }

    void 丢弃(int ID , Transform item)
    {
        if ((!玩家状态.玩家武器.ContainsKey(ID) && !玩家状态.玩家道具.ContainsKey(ID)) || !字典.道具.ContainsKey(ID))
            return;

        丢弃物品ID = ID;
        丢弃窗口.gameObject.SetActive(true);
        Vector3 pos = 丢弃窗口.position;
        // Moves the window level with the clicked row, keeping its x position.
        丢弃窗口.position = new Vector3(pos.x, item.position.y, 0);
    }

	void 使用(int ID)
	{
        // The opener may have been destroyed or hidden since 打开; in that case the choice is
        // discarded.
        if (触发物体 && 触发物体.gameObject.activeInHierarchy)
        {
            触发物体.SendMessage("武器列表选中武器", ID);
        }
    }
}
