/*
 * Summon skill for a 主武器 weapon slot: anywhere else Start removes the component. Otherwise it
 * registers the 其他 skill button in charge mode, and each use starts 攻击方式_召唤.召唤_全部 for the
 * configured targets from the launcher, or from this transform if none is set.
 */
using UnityEngine;

public class 技能_召唤无人机 : 技能基础
{
    [SerializeField]
    private int 技能消耗 = 1000;
    [SerializeField]
    private float 冷却时间 = 10;
    [SerializeField]
    private int 最大充能 = 1;
    [SerializeField]
    private float 充能时间 = 30;
    [SerializeField]
    private 阵营 阵营;
    [SerializeField]
    private Transform 发射器;
    

    [SerializeField]
    private Transform[] 召唤目标;
    private float 攻击速度 = 1;
    private 攻击方式_召唤 召唤;
    private bool 启用;
    // Start is called before the first frame update
    void Start()
    {
        if(!发射器)
        {
            发射器 = transform;
        }
        召唤 = new 攻击方式_召唤(召唤目标, 发射器,this.阵营);
        // The object needs a parent; without a 武器槽 on it, or with one that is not 主武器, the skill
        // removes itself.
        var 父物体=transform.parent;
        if(!父物体.GetComponent<武器槽>())
        {
            取消();
            return;
        }
        if(父物体.GetComponent<武器槽>().类型!=武器槽类型.主武器)
        {
            取消();
            return;
        }
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 冷却时间, 最大充能, 充能时间, 技能消耗);
    }

    private void 取消()
    {
        Destroy(gameObject.GetComponent<技能_召唤无人机>());
    }

    // Update is called once per frame
    void Update()
    {

    }
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        技能效果();
    }
    private void 技能效果()
    {
        StartCoroutine(召唤.召唤_全部());
    }
    /// <summary>
    /// Hides the shared skill button when the skill goes away.
    /// </summary>
    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }
}
