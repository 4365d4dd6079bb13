/*
 * Manages a timed, stackable effect object that lives as a child of its target transform. 生成Buff
 * is the entry point. If the target already has a child with the prefab's name, it stacks onto
 * that instance through 添加; otherwise it instantiates the prefab and calls 初始化. 初始化 starts a
 * self-rescheduling Invoke loop of 减少时间, run every 游戏设置.属性刷新频率 seconds, which counts down 当前持续时间
 * and then either destroys the object or removes one layer per expiry, depending on 消退类型. When
 * 叠加间隔 is nonzero, stacking is throttled by the 是否叠加 flag, which a delayed 叠加冷却 sets back.
 */
using UnityEngine;

public class Buff基础 : MonoBehaviour
{
    public enum buff消退类型
    {
        持续时间结束,
        持续时间减少层
    }

    public enum 目标类型
    {
        Player,
        生物
    }

    [SerializeField] protected float 最大持续时间;
    [SerializeField] protected int 最大层数;
    [SerializeField] protected buff消退类型 消退类型;
    [SerializeField] protected 敌人种类_结构[] 作用的结构;
    [SerializeField] protected float 持续时间 = 5;
    [SerializeField] protected int 层数 = 1;
    [SerializeField] protected float 叠加间隔;
    protected Transform 目标;
    protected 目标类型 效果对象类型;

    [HideInInspector] public 敌人属性 目标属性;

    protected float 当前持续时间;
    private bool 是否叠加 = true;
    protected int 当前层数 = 1;

    public static void 生成Buff(Transform 目标, Transform buff, int 层数 = 0)
    {
        // Prefabs without a Buff基础 component are ignored and nothing is spawned.
        if (!buff.GetComponent<Buff基础>()) return;
        // Find matches direct children by name. 初始化 renames the instance to the prefab name,
        // dropping the suffix Instantiate adds, and that is what lets later calls find it here.
        var 已有Buff = 目标.Find(buff.name);
        if (已有Buff)
        {
            已有Buff.GetComponent<Buff基础>().添加(层数);
            return;
        }

        var 新Buff = Instantiate(buff);
        新Buff.GetComponent<Buff基础>().初始化(目标, buff.name);
    }

    public void 初始化(Transform 目标, string name)
    {
        if (目标 == null)
        {
            Destroy(gameObject, 1);
            return;
        }

        this.目标 = 目标;
        if (目标.tag == "Player")
        {
            效果对象类型 = 目标类型.Player;
        }
        else
        {
            if (!目标.GetComponent<敌人属性>())
            {
                Destroy(gameObject);
            }
            else
            {
                目标属性 = 目标.GetComponent<敌人属性>();
                效果对象类型 = 目标类型.生物;
            }
        }

        transform.SetParent(目标);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        transform.name = name;
        当前持续时间 = 持续时间;
        当前层数 = 层数;
        // With a zero cap, layer decay would reset the timer to 0 and lose a layer every tick, so
        // such buffs end when their duration runs out.
        if (最大持续时间 == 0)
        {
            消退类型 = buff消退类型.持续时间结束;
        }

        Invoke("减少时间", 游戏设置.属性刷新频率);
    }

    public void 添加(int 层数)
    {
        if (叠加间隔 != 0)
        {
            if (!是否叠加) return;
            是否叠加 = false;
            Invoke("叠加冷却", 叠加间隔);
        }

        // Each stack adds the full base duration. Layers grow by the given count, or by the
        // serialized 层数 when 0 is passed, which is 生成Buff's default. Example: 持续时间 5, 3 s left and
        // 最大持续时间 6 gives 8, clamped to 6.
        当前持续时间 += 持续时间;
        if (层数 != 0) 当前层数 += 层数;
        else
        {
            当前层数 += this.层数;
        }

        if (最大持续时间 > 0)
            if (当前持续时间 > 最大持续时间)
            {
                当前持续时间 = 最大持续时间;
            }

        if (最大层数 > 0)
            if (当前层数 > 最大层数)
            {
                当前层数 = 最大层数;
            }

        // Lets other components on this buff object react to the new values; no receiver is
        // required.
        transform.SendMessage("刷新", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Unlike the other overload, this one adds exactly the given time and layers, with no fallback
    /// when they are zero.
    /// </summary>
    public void 添加(float 持续时间, int 层数)
    {
        if (叠加间隔 != 0)
        {
            if (!是否叠加) return;
            是否叠加 = false;
            Invoke("叠加冷却", 叠加间隔);
        }

        当前持续时间 += 持续时间;
        当前层数 += 层数;
        if (最大持续时间 > 0)
            if (当前持续时间 > 最大持续时间)
            {
                当前持续时间 = 最大持续时间;
            }

        if (最大层数 > 0)
            if (当前层数 > 最大层数)
            {
                当前层数 = 最大层数;
            }

        transform.SendMessage("刷新", SendMessageOptions.DontRequireReceiver);
    }

    private void 叠加冷却()
    {
        是否叠加 = true;
    }

    public void 初始化时间和层数()
    {
        当前持续时间 = 持续时间;
        当前层数 = 层数;
    }

    private void 减少时间()
    {
        // Example: 0.3 s left with a 0.5 s tick reaches -0.2, which triggers expiry.
        当前持续时间 -= 游戏设置.属性刷新频率;
        if (当前持续时间 <= 0)
        {
            switch (消退类型)
            {
                case buff消退类型.持续时间结束:
                    结束();
                    return;
                case buff消退类型.持续时间减少层:
                    当前层数--;
                    // In layer-decay mode each expiry costs one layer and restarts the timer at
                    // 最大持续时间.
                    当前持续时间 = 最大持续时间;
                    if (当前层数 <= 0)
                    {
                        结束();
                        return;
                    }

                    break;
            }
        }

        Invoke("减少时间", 游戏设置.属性刷新频率);
    }

    private void 结束()
    {
        Destroy(this.gameObject);
    }
}
