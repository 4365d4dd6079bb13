/*
 * Missile skill for a 主武器 slot: Start removes the component anywhere else, builds player-side
 * damage parameters and a 攻击方式_连射 for the bullet prefab, and registers the 其他 skill button in
 * cooldown mode. Each use turns off the 炮台基础 on the same object and fires the volley.
 */
using UnityEngine;

public class 技能_导弹发射器 : 技能基础
{
    [SerializeField]
    private int 技能消耗 = 100;
    [SerializeField]
    private float 冷却时间 = 10;
    [SerializeField]
    private int 伤害;
    [SerializeField]
    private 伤害参数类型 类型;
    [SerializeField]
    private Transform 子弹;
    private float 攻击速度 = 1;
    private 伤害参数类 伤害参数;
    private 攻击方式_连射 连射;
    private 炮台基础 炮台;
    private bool 启用;
    // Start is called before the first frame update
    void Start()
    {
        var 父物体 = transform.parent;
        if (!父物体.GetComponent<武器槽>())
        {
            取消();
            return;
        }
        if (父物体.GetComponent<武器槽>().类型 != 武器槽类型.主武器)
        {
            取消();
            return;
        }
        伤害参数 = new 伤害参数类(伤害,类型, transform, 玩家状态.Player, null,阵营.Player);
        连射 = new 攻击方式_连射(子弹, 1,1, 1, ref 启用, ref 攻击速度, 伤害参数);
        炮台 = transform.GetComponent<炮台基础>();
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 冷却时间,技能消耗);
    }

    private void 取消()
    {
        Destroy(gameObject.GetComponent<技能_导弹发射器>());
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
        // The turret stays off for the whole cooldown, not just the volley; 冷却完毕 turns it back on.
        炮台.启用 = false;
        技能效果();
        Invoke("冷却完毕",冷却时间);
    }
    private void 技能效果()
    {
         StartCoroutine(连射.连发弹幕());
    }
    private void 冷却完毕()
    {
        炮台.启用 = true;
    }
    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }
}
