/*
 * Drives the vehicle selection screen: it lists the models found in a window of 100 IDs from
 * 字典.机型, marks locked ones, and on selection fills in name, description, picture, five stat bars,
 * the skill and a summary of the model's weapon slots. Awake fills the static 字典.武器槽图标数据 once, and
 * the slot summary reads its icons and colours. A successful selection stores the ID in
 * 加载机型.加载机型ID, and 开始游戏 hands over to 游戏设置.开始游戏.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 选择机型皮肤 : MonoBehaviour
{
    [SerializeField] Transform 列表, 生命, 能量, 能量生成, 移速, 攻击, 技能, 炮台列表;
    [SerializeField] Text 名称, 描述;
    [SerializeField] Image 图标;
    [SerializeField] Animator anim;
    [SerializeField] List<武器图标数据> 武器槽数据;

    private int 选择机型ID;

    private void Awake()
    {
        // The dictionary is static, so only the first instance fills it and later instances' 武器槽数据
        // is ignored.
        if (字典.武器槽图标数据.Count > 0) return;
        // Seeding every 配件部位 first means lookups never miss; inspector entries then override, a
        // later entry for the same part winning.
        foreach (配件部位 部位 in System.Enum.GetValues(typeof(配件部位)))
            字典.武器槽图标数据.Add(部位, new 武器图标数据());
        foreach (武器图标数据 data in 武器槽数据) 字典.武器槽图标数据[data.部位] = data;
    }
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
    /// <summary>
    /// 打开机型皮肤选择UI
    /// </summary>
    public void 打开UI(int 选择机型ID)
    {
        anim.SetBool("皮肤选择UI", true);
        加载机型列表(选择机型ID);
    }
    /// <summary>
    /// 关闭机型皮肤选择UI
    /// </summary>
    public void 关闭UI()
    {
        anim.SetBool("皮肤选择UI", false);
    }
    public void 按钮_返回()
    {
        关闭UI();
    }
    /// <summary>
    /// 加载机型列表
    /// </summary>
    /// <param name="选择机型ID">以比此ID大的机型开始加载机型</param>
    private void 加载机型列表(int 选择机型ID)
    {
        Transform 模板 = 列表.GetChild(0);
        int 个数 = 0;
        // The window includes the start ID: 100 checks 100 to 199, skips absent IDs, and lists
        // nothing beyond.
        for (int i = 选择机型ID; i < 选择机型ID + 100; i++)
        {
            if (!字典.机型.ContainsKey(i)) continue;
            Transform 列表项 = null;
            if (个数 >= 列表.childCount)
            {
                // A clone gets parented to 列表 inside 外观修改.
                列表项 = Instantiate(模板);
            }
            else
            {
                列表项 = 列表.GetChild(个数);
            }
            外观修改(列表项, i, 字典.机型[i].解锁);
            个数++;
        }
        while (个数 < 列表.childCount)
        {
            列表.GetChild(个数).gameObject.SetActive(false);
            个数++;
        }
        // Selects the first row; if that model is locked only the notice opens and the detail
        // panel keeps its old content.
        选择机型(列表.GetChild(0));
    }
    /// <summary>
    /// 显示到界面上
    /// </summary>
    /// <param name="item">对应实例化的列表项显示</param>
    /// <param name="ID">ID代表机型ID</param>
    private void 外观修改(Transform item, int ID, bool 是否解锁)
    {
        item.SetParent(列表); item.localScale = Vector3.one;
        item.name = ID.ToString();
        item.Find("名称").Find("Text").GetComponent<Text>().text = 字典.机型[ID].Name;
        item.Find("Image").GetComponent<Image>().overrideSprite = Resources.Load(字典.机型[ID].图片地址, typeof(Sprite)) as Sprite;
        item.Find("锁定").gameObject.SetActive(!字典.机型[ID].解锁);
        item.gameObject.SetActive(true);
    }
    /// <summary>
    /// 选中当前机型
    /// </summary>
    /// <param name="item">传入选中的置于生成机型项</param>
    public void 选择机型(Transform item)
    {        
        int ID = int.Parse(item.name);
        // A locked model shows its unlock condition and leaves the selection and highlight
        // unchanged.
        if (!字典.机型[ID].解锁)
        {
            确认面板.打开("载具未解锁", "解锁条件:"+字典.机型[ID].解锁条件说明, 确认面板.面板类型.确认, null, null);
            return;
        }
        选择机型(ID);
        //选中效果
        foreach (Transform child in 列表) child.Find("选中显示").gameObject.SetActive(false);
        item.Find("选中显示").gameObject.SetActive(true);
    }
    private void 选择机型(int ID)
    {
        机型参数类 data = 字典.机型[ID];
        名称.text = data.Name;
        描述.text = data.描述;
        图标.overrideSprite = Resources.Load(data.图片地址, typeof(Sprite)) as Sprite;
        // Bars divide by fixed maxima (10000, 10000, 100, 10, 10); a base life of 2500 fills a
        // quarter, and Image clamps values above the maximum to full.
        生命.Find("进度").GetComponent<Image>().fillAmount = data.基础生命 / 10000f;
        生命.Find("Text").GetComponent<Text>().text = "" + data.基础生命;
        能量.Find("进度").GetComponent<Image>().fillAmount = data.基础最大能量 / 10000f;
        能量.Find("Text").GetComponent<Text>().text = "" + data.基础最大能量;
        能量生成.Find("进度").GetComponent<Image>().fillAmount = data.基础能量生成 / 100f;
        能量生成.Find("Text").GetComponent<Text>().text = "" + data.基础能量生成;
        攻击.Find("进度").GetComponent<Image>().fillAmount = data.基础攻击力 / 10f;
        攻击.Find("Text").GetComponent<Text>().text = "" + data.基础攻击力;
        移速.Find("进度").GetComponent<Image>().fillAmount = data.基础移速 / 10f;
        移速.Find("Text").GetComponent<Text>().text = "" + data.基础移速;
        // A model without 技能基础 on its 模型 child shows no icon and an empty description.
        var skill = data.物体.Find("模型").GetComponent<技能基础>();
        Sprite skillSprite = null;
        string desc = "";
        if (skill)
        {
            skillSprite = skill.技能图片;
            desc = skill.技能描述;
        }
        技能.Find("图标").GetComponent<Image>().overrideSprite = skillSprite;
        技能.Find("描述").GetComponent<Text>().text = desc;

        //生成武器槽列
        var 武器种类数 = new Dictionary<配件部位, Vector2Int>();
        foreach (配件部位 e in System.Enum.GetValues(typeof(配件部位))) 武器种类数.Add(e, new Vector2Int(0, 0));
        foreach (Transform child in data.物体.Find("攻击模块"))
        {
            if (!child.gameObject.activeSelf) continue; //跳过未激活的
            var 槽 = child.GetComponent<武器槽>();
            if (!槽) continue; //跳过缺少 武器槽 组件的
            武器种类数[槽.部位] += new Vector2Int(1, 0); //炮台部位统计
            if (child.GetComponent<自动寻敌>() && child.GetComponent<自动寻敌>().enabled)
                武器种类数[槽.部位] += new Vector2Int(0, 1); //跟踪部位统计
        }
        int 槽数 = 0;
        foreach (var pair in 武器种类数)
        {
            Transform 炮台项 = null;
            if (pair.Value.x - pair.Value.y > 0)
            {
                if (槽数 < 炮台列表.childCount)
                    炮台项 = 炮台列表.GetChild(槽数);
                else
                {
                    // Extra rows are cloned from the first, moved to the world origin and set to
                    // unit scale.
                    炮台项 = Instantiate(炮台列表.GetChild(0), 炮台列表);
                    炮台项.position = Vector3.zero;
                    炮台项.localScale = Vector3.one;
                }
                炮台项.Find("图标").GetComponent<Image>().overrideSprite = 字典.武器槽图标数据[pair.Key].图标;
                炮台项.Find("图标").GetComponent<Image>().color = 字典.武器槽图标数据[pair.Key].颜色;
                炮台项.Find("名称").GetComponent<Text>().text = "" + pair.Key;
                炮台项.Find("数量").GetComponent<Text>().text = "x" + (pair.Value.x - pair.Value.y);
                炮台项.Find("自瞄").gameObject.SetActive(false);
                炮台项.gameObject.SetActive(true);
                槽数++;
            }
            if (pair.Value.y > 0)
            {
                if (槽数 < 炮台列表.childCount)
                    炮台项 = 炮台列表.GetChild(槽数);
                else
                {
                    炮台项 = Instantiate(炮台列表.GetChild(0), 炮台列表);
                    炮台项.position = Vector3.zero;
                    炮台项.localScale = Vector3.one;
                }
                炮台项.Find("图标").GetComponent<Image>().overrideSprite = 字典.武器槽图标数据[pair.Key].图标;
                炮台项.Find("图标").GetComponent<Image>().color = 字典.武器槽图标数据[pair.Key].颜色;
                炮台项.Find("数量").GetComponent<Text>().text = "x" + pair.Value.y;
                炮台项.Find("名称").GetComponent<Text>().text = "" + pair.Key;
                炮台项.Find("自瞄").gameObject.SetActive(true);
                炮台项.gameObject.SetActive(true);
                槽数++;
            }
        }
        // Rows left over from a model with more slot types are hidden.
        while (槽数 < 炮台列表.childCount) { 炮台列表.GetChild(槽数).gameObject.SetActive(false); 槽数++; }
        // Records the pick for the game start; a locked model never gets here.
        加载机型.加载机型ID = ID;
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void 开始游戏()
    {
        游戏设置.开始游戏();
    }
}
