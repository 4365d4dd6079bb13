/*
 * Tracks an object's health and speed. Awake fills both from the inspector values, damage goes
 * through 伤害计算.计算 with this object's 结构 before it is subtracted, and healing keeps fractional
 * amounts for later calls. When health reaches zero, 死亡 marks the object dead, sends "敌人死亡" and
 * the kill event, and then 销毁 destroys it. Both Awake and Start try to add the object to 生物列表, and
 * 已登记 makes that happen once.
 */
using UnityEngine;

/// <summary>
/// 敌人属性：生命、移速与图标；受伤经伤害计算，死亡时发出"敌人死亡"、触发击杀事件并销毁自身
/// </summary>
public class 敌人属性 : MonoBehaviour
{
    public int 最大生命 = 100;
    [SerializeField]
    private float 基础移速 = 1;
    [SerializeField]
    private 敌人种类_结构 结构;

    public int 生命 { get; protected set; }
    public float 移速 { get; set; }
    public Sprite 图标 { get; set; }
    public 图标显示类型 图标类型 { get; set; }

    protected bool 已死亡 = false;
    bool 已登记 = false;
    /// <summary>
    /// Holds the part of healing below 1 that has not yet been added to 生命.
    /// </summary>
    float 回复余量 = 0;

    protected virtual void Awake()
    {
        生命 = 最大生命;
        移速 = 基础移速;
        登记();
    }

    // 由 AddComponent 添加的物体在 Awake 之后才设置标签和图标，这里再登记一次并开启已设的图标
    protected virtual void Start()
    {
        登记();
        if (图标 && !GetComponent<生物图标显示>())
        {
            开启图标(图标, 图标类型);
        }
    }

    /// <summary>
    /// 按标签登记到生物列表，供寻敌使用
    /// </summary>
    void 登记()
    {
        // Returns early while 生物列表 has no instance or after a registration succeeds, so Start can
        // retry for a tag that is set after Awake.
        if (已登记 || !生物列表.脚本)
        {
            return;
        }
        if (tag == "敌人" || tag == "友方" || tag == "建筑")
        {
            生物列表.脚本.添加生物(transform);
            已登记 = true;
        }
    }

    public void 设置生命(int 生命, int 最大生命)
    {
        this.最大生命 = 最大生命;
        this.生命 = 生命;
    }

    /// <summary>
    /// 受到伤害，生命归零时死亡
    /// </summary>
    public virtual void 生命变化(伤害参数类 参数)
    {
        // Once dead, later hits do nothing, so 死亡 and its messages run only once.
        if (已死亡)
        {
            return;
        }
        int 伤害 = 伤害计算.计算(参数.伤害, 结构, 参数.类型);
        生命 -= 伤害;
        // A negative result from 伤害计算 raises health, so it is capped here.
        if (生命 > 最大生命)
        {
            生命 = 最大生命;
        }
        Vector3 判断点 = 参数.判断点;
        // A zero vector means no point was given, so the number appears at the object.
        if (判断点 == Vector3.zero) { 判断点 = transform.position; }
        if (生命 <= 0)
        {
            死亡(参数);
        }
        伤害显示_生成.生成(伤害, 参数.类型, 判断点);
    }

    /// <summary>
    /// 回复生命，不超过最大生命；不足 1 的部分累积到下次
    /// </summary>
    public void 生命回复(float 回复量)
    {
        if (已死亡 || 回复量 <= 0)
        {
            return;
        }
        回复余量 += 回复量;
        // The cast truncates. With 0.4 per call, the totals are 0.4, 0.8 and then 1.2, so the
        // third call adds 1 and leaves about 0.2.
        int 回复 = (int)回复余量;
        回复余量 -= 回复;
        生命 += 回复;
        if (生命 > 最大生命)
        {
            生命 = 最大生命;
        }
    }

    /// <summary>
    /// 开启屏幕边缘的生物图标
    /// </summary>
    public void 开启图标(Sprite 图标, 图标显示类型 类型)
    {
        this.图标 = 图标;
        图标类型 = 类型;
        if (!GetComponent<生物图标显示>())
        {
            gameObject.AddComponent<生物图标显示>();
        }
    }

    protected virtual void 死亡(伤害参数类 参数)
    {
        已死亡 = true;
        // Clamps overkill to 0 before the message receivers read 生命.
        生命 = 0;
        // 图标、冰球分裂、吞噬者、生物登记、敌人死亡后与物品掉落都接收此消息
        SendMessage("敌人死亡", SendMessageOptions.DontRequireReceiver);
        事件_敌人死亡类 事件 = new 事件_敌人死亡类(transform, 参数);
        触发事件.执行事件(事件);
        new 成就_我比你更毒呢().成就判断(事件);
        销毁();
    }

    /// <summary>
    /// 分离死亡特效后销毁自身
    /// </summary>
    protected void 销毁()
    {
        Transform 特效 = transform.Find("死亡特效");
        if (特效)
        {
            特效.gameObject.SetActive(true);
            // Unparenting keeps the effect alive, because Destroy below also removes child
            // objects.
            特效.SetParent(null);
        }
        Destroy(gameObject);
    }
}
