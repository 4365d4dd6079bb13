/*
 * Manages one weapon slot that holds a turret and chip objects, with a UI entry and a floating
 * name label. Start registers the slot in a static list by its type, checks the grandparent's tag,
 * builds the UI and starts a repeating refresh. Chips call 芯片注册 each period to fold their bonus
 * into a working set. Each refresh publishes that set, resets it to base and swaps the collected
 * chips into the live list, so a chip must register every period to keep its bonus. Installed
 * prefabs are named by their item ID so later code can look them up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static 装载武器界面切换;

public class 武器槽 : MonoBehaviour
{
    /// <summary>
    /// Starting values that both working copies are reset to; Start overwrites its auto-targeting
    /// flag with the 自动寻敌 component's enabled state.
    /// </summary>
    [SerializeField]
    芯片强化参数 基础参数;
    [SerializeField]
    public 武器槽类型 类型;
    [SerializeField]
    Transform 名称显示样式;
    /// <summary>
    /// 自身载具：如果不是自己的附属载具会删除自身
    /// </summary>
    [HideInInspector]
    public Transform 自身载具;
    [HideInInspector]
    public 友方属性 属性;
    public int 初始炮台ID;
    Transform 名称显示;
    public 配件部位 部位;
    SpriteRenderer sR;
    /// <summary>
    /// 安装好的炮台
    /// </summary>
    [HideInInspector]
    public Transform 当前武器;
    /// <summary>
    /// 安装好的炮台
    /// </summary>
    [HideInInspector]
    public int 当前武器ID;
    /// <summary>
    /// 颅内
    /// </summary>
    自动寻敌 寻敌;
    /// <summary>
    /// 只修改了参数尚未生效的炮台数据
    /// </summary>
    芯片强化参数 修改中参数 = new 芯片强化参数();
    /// <summary>
    /// 已生效的炮台数据
    /// </summary>
    [HideInInspector]
    public 芯片强化参数 修改后参数 = new 芯片强化参数();
    /// <summary>
    /// Live chip list, read by the label display, event forwarding and chip replacement.
    /// </summary>
    List<Transform> 芯片组 = new List<Transform>();
    /// <summary>
    /// Chips that registered during the current period; at each refresh this list replaces the live
    /// list and is then emptied.
    /// </summary>
    List<Transform> 芯片组_收集 = new List<Transform>();
    /// <summary>
    /// 被添加的武器槽会自动添加到对应的类型列表中
    /// </summary>
    public static List<武器槽> 主武器槽 = new List<武器槽>();
    public static List<武器槽> 僚机武器槽 = new List<武器槽>();
    [HideInInspector]
    public 武器槽UI显示 武器槽UI;
    void Start()
    {

        生成UI();

        switch (类型)
        {
            case 武器槽类型.主武器:
                主武器槽.Add(this.transform.GetComponent<武器槽>());

                // The vehicle is taken to be two levels up; a main slot whose grandparent is not
                // tagged Player destroys itself.
                if (transform.parent.parent.tag == "Player")
                {
                    自身载具 = transform.parent.parent;
                }
                else
                {
                    Destroy(this.gameObject);
                }
                break;
            case 武器槽类型.僚机武器:
                僚机武器槽.Add(this.transform.GetComponent<武器槽>());
                if (transform.parent.parent.tag == "友方")
                {
                    自身载具 = transform.parent.parent;
                }
                else
                {
                    Destroy(this.gameObject);
                    return;
                }
                // A wingman slot also needs the vehicle's 友方属性 component, and adds itself to that
                // component's slot list.
                if (自身载具.GetComponent<友方属性>())
                {
                    属性 = 自身载具.GetComponent<友方属性>();
                    属性.武器槽.Add(this.transform);
                }
                else
                {
                    Destroy(this.gameObject);
                }
                break;
        }
        if (this.transform.GetComponent<SpriteRenderer>())
        {
            sR = this.transform.GetComponent<SpriteRenderer>();
        }
        名称显示 = Instantiate(名称显示样式);
        名称显示.SetParent(GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("已装载炮台名称"));
        名称显示.localScale = Vector3.one;
        寻敌 = this.transform.GetComponent<自动寻敌>();
        基础参数.自动寻敌 = this.transform.GetComponent<自动寻敌>().enabled;

        芯片强化参数.克隆(修改后参数, 基础参数);
        芯片强化参数.克隆(修改中参数, 基础参数);
        InvokeRepeating("初始化芯片参数", 0, 游戏设置.属性刷新频率);
        if (字典.道具.ContainsKey(初始炮台ID))
        {
            this.安装炮台(初始炮台ID);
        }
    }
    void Update()
    {
        if (sR)
        {
            // The slot's own sprite shows only while a turret is selected, that is, while the
            // selected ID is not 0.
            if (下道具.选中炮台.ID == 0)
            {
                sR.enabled = false;
            }
            else
            {
                sR.enabled = true;
            }

        }

        显示名称();
    }
    void 生成UI()
    {
        Transform UI = Instantiate(Resources.Load("UI/武器槽显示", typeof(Transform)) as Transform);
        UI.SetParent(GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("武器槽显示"));
        UI.GetComponent<武器槽UI显示>().初始化(this.transform);
        武器槽UI = UI.GetComponent<武器槽UI显示>();
    }
    void 显示名称()
    {
        if (UI管理.是否打开UI)
        {
            名称显示.gameObject.SetActive(true);
            刷新显示();

        }
        else
        {
            名称显示.gameObject.SetActive(false);
        }
    }
    void OnDestroy()
    {
        if (名称显示)
        {
            Destroy(名称显示.gameObject);
        }
    }
    void 刷新显示()
    {
        if (当前武器)
        {
            // Installed turrets are named by their item ID, so the name is parsed to look up the
            // display name.
            名称显示.Find("名称显示").GetComponent<Text>().text = 字典.道具[int.Parse(当前武器.name)].Name;

        }
        else
        {
            名称显示.Find("名称显示").GetComponent<Text>().text = null;
        }
        名称显示.transform.position = Camera.main.WorldToScreenPoint(this.transform.position);
        #region 芯片 
        Transform 芯片父物体 = 名称显示.Find("芯片");

        // Extra chip icons are cloned from the first child under 芯片, so the label prefab needs at
        // least one icon there.
        if (芯片组.Count > 芯片父物体.childCount)
        {
            for (int i = 0; i < 芯片组.Count - 芯片父物体.childCount; i++)
            {

                Transform UI = Instantiate(芯片父物体.GetChild(0));
                UI.SetParent(芯片父物体);
                UI.localScale = Vector3.one;
                UI.localPosition = Vector3.zero;

            }
        }

        for (int i = 0; i < 芯片父物体.childCount; i++)
        {
            if (i < 芯片组.Count)
            {
                芯片父物体.GetChild(i).gameObject.SetActive(true);
                int ID = int.Parse(芯片组[i].name);
                芯片父物体.GetChild(i).GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[ID].图片, typeof(Sprite)) as Sprite;
                芯片父物体.GetChild(i).Find("名称显示").GetComponent<Text>().text = 字典.道具[ID].Name;
            }
            else
            {
                芯片父物体.GetChild(i).gameObject.SetActive(false);
            }
        }
        #endregion


    }
    /// <summary>
    /// Each period the working set becomes the published set and is then reset to base. Example: a
    /// chip that registers during period 1 is in 修改后参数 at the end of period 1, and drops out at the
    /// end of period 2 if it did not register again.
    /// </summary>
    void 初始化芯片参数()
    {
        芯片强化参数.克隆(修改后参数, 修改中参数);
        芯片强化参数.克隆(修改中参数, 基础参数);
        寻敌.enabled = 修改后参数.自动寻敌;
        寻敌.半径 = 修改后参数.自动寻敌半径;
        芯片组 = new List<Transform>(芯片组_收集);
        芯片组_收集 = new List<Transform>();
    }
    /// <summary>
    /// Returns the published set by reference so callers can change it in place; such changes last
    /// only until the next refresh overwrites it.
    /// </summary>
    public ref 芯片强化参数 set芯片强化参数()
    {
        return ref 修改后参数;
    }
    public void 芯片注册(Transform 芯片, 芯片强化参数 参数)
    {
        修改中参数 = 芯片强化参数.计算属性(修改中参数, 参数);
        芯片组_收集.Add(芯片);
    }
    public void 事件(炮台攻击事件 e)
    {
        for (int i = 0; i < 芯片组.Count; i++)
        {
            芯片组[i].SendMessage("事件", e, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void 安装芯片(int ID)
    {
        // Installing a chip replaces only the first live chip, which is dropped as an item at the
        // slot and destroyed.
        if (芯片组.Count > 0)
        {
            物品掉落.掉落物品(int.Parse(芯片组[0].name), this.transform.position, 3f);
            Transform 被安装的芯片 = 芯片组[0];
            芯片组.RemoveAt(0);
            // It may have registered in this period already: the next tick must not publish it or its bonus.
            芯片组_收集.Remove(被安装的芯片);
            // Resetting to base also drops bonuses that other chips registered earlier in this
            // period, so the next tick publishes only registrations made after this point.
            芯片强化参数.克隆(修改中参数, 基础参数);
            Destroy(被安装的芯片.gameObject);
        }
        Transform 芯片 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
        Vector3 size = 芯片.localScale;
        芯片.SetParent(this.transform);
        芯片.localScale = size;
        芯片.localPosition = Vector3.zero;
        芯片.eulerAngles = this.transform.eulerAngles;
        芯片.SendMessage("初始化");
        芯片.name = ID.ToString();
        // The new chip joins the live list at once for display and events, but its bonus appears
        // only after it registers and the next refresh runs.
        芯片组.Add(芯片);
        刷新显示();
    }
    public void 安装炮台(int ID)
    {
        当前武器ID = ID;
        if (当前武器)
        {

            Destroy(当前武器.gameObject);
        }
        Transform 炮台 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
        Vector3 size = 炮台.localScale;
        炮台.SetParent(this.transform);
        炮台.localScale = size;
        炮台.localPosition = Vector3.zero;
        炮台.eulerAngles = this.transform.eulerAngles;
        炮台.SendMessage("初始化", SendMessageOptions.DontRequireReceiver);

        炮台.name = ID.ToString();
        当前武器 = 炮台;
        刷新显示();
        if (UI管理.是否打开UI)
        {
            武器界面切换.界面切换();
        }
    }
}
