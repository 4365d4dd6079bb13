/*
 * Screen-space marker for one weapon slot. 初始化 links the marker to the slot and sets its icon and
 * colour from 字典.武器槽图标数据 by the slot's part. While the UI is open, the marker follows the slot's
 * screen position every frame. When the UI closes, it hides its icon and arrow, and it destroys
 * itself once the slot is gone. Pressing the marker opens the shared 武器列表 in install mode,
 * filtered to weapons that fit the slot. The list then calls back 武器列表选中武器, which returns the old
 * weapon to the inventory and installs the new one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class 武器槽UI显示 : MonoBehaviour {
	
	[SerializeField] Transform 攻击方向;
    /// <summary>
    /// Shared by all markers, so only the most recently pressed marker shows its direction arrow.
    /// </summary>
    static Transform 上一次激活的UI;
    武器槽 槽;

    Transform UI;
	Transform 武器槽;

	public void 初始化(Transform 槽物体)
	{
		武器槽 = 槽物体;
		槽 = 武器槽.GetComponent<武器槽> ();
		UI = transform;
		设置图标();
	}

	void Start () 
	{
		
	}

	void Update () 
	{
		// UI is set only by 初始化, so a marker stays idle until it is initialised.
		if (UI)
        {
            显示();
        }
	}

    void 设置图标()
    {
        Image 图标 = transform.Find("武器图标").GetComponent<Image>();
        图标.overrideSprite = 字典.武器槽图标数据[槽.部位].图标;
        图标.color = 字典.武器槽图标数据[槽.部位].颜色;
    }

    void 显示()
    {
        if (!UI)
            return;

        if (!武器槽) //武器槽被永久摧毁
        {
            Destroy(gameObject);
            return;
        }

        if (UI管理.是否打开UI)
        {
            if (!已显示)	
            {
                已显示 = true;
                刷新显示();
                UI.Find("武器图标").gameObject.SetActive(true);
            }

            // Converts the slot's world position to a screen point, so the marker tracks the slot
            // as the camera moves.
            UI.position = Camera.main.WorldToScreenPoint(武器槽.position);
        }
        else
        {
            已显示 = false;
            攻击方向.gameObject.SetActive(false);
            UI.Find("武器图标").gameObject.SetActive(false);
        }
    }

    public void 刷新显示()
    {
        int 当前武器ID = 槽.当前武器ID;
        UI.Find("武器图标").gameObject.SetActive(true);
    }

    bool 已显示;
    public void 按下()
    {
        Transform 武器列表物体 = 武器列表.武器列表物体;
        // The panel opens with an empty map; 显示武器列表 below refills it with the filtered inventory.
        武器列表物体.GetComponent<武器列表>().打开(transform, 武器列表用途.安装武器, new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(), 0);

        显示武器列表();

        if (上一次激活的UI)
        {
            上一次激活的UI.Find("攻击方向").gameObject.SetActive(false);
        }

        攻击方向.gameObject.SetActive(true);
        // Points the arrow along the slot's z rotation.
        攻击方向.eulerAngles = new Vector3(0, 0, 槽.transform.eulerAngles.z);
        上一次激活的UI = transform;
    }

    public void 武器列表选中武器(int ID)
    {
        //如果原来的有武器
        if (字典.道具.ContainsKey(槽.当前武器ID))
        {
            // The current weapon goes back into inventory only if its ID is a known item, so an
            // empty slot adds nothing.
            玩家状态.道具数量变化(槽.当前武器ID, 1);
        }
        //装备新武器
        玩家状态.道具数量变化(ID, -1);
        槽.安装炮台(ID);

        显示武器列表();
        刷新显示();
    }

    void 显示武器列表()
    {
        // An auto slot lists every weapon; any other slot lists weapons for its own part plus auto
        // weapons.
        if (槽.部位 == 配件部位.自动)
        {
            武器列表.武器列表物体.GetComponent<武器列表>().刷新显示(玩家状态.玩家武器, 0);
        }
        else
        {
            Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> 临时数据 = new Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();
            int 数量 = 0;
            foreach (var item in 玩家状态.玩家武器.Keys)
            {
                配件部位 部位 = 字典.道具[item].部位;
                if (部位 == 槽.部位 || 部位 == 配件部位.自动)
                {
                    临时数据.Add(item, 玩家状态.玩家武器[item]);
                    数量 += 玩家状态.玩家武器[item];
                }
            }
            武器列表.武器列表物体.GetComponent<武器列表>().刷新显示(临时数据, -1);
        }
    }
}
