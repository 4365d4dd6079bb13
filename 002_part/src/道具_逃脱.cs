/*
 * When the shield breaks, starts a speed boost lasting 持续时间 plus one second per item, spawns an
 * effect attached to the player, then consumes one stack and starts a 被动冷却时间 cooldown. Update runs
 * cooldown, active and idle states that drive the fill images and countdown text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 道具_逃脱 : 被动道具
{
    [SerializeField]
    float 被动冷却时间 = 10;
    [SerializeField]
    float 持续时间 = 3;
    [SerializeField]
    int 提速百分比 = 30;
    [SerializeField]
    Image 使用;
    [SerializeField]
    Image 冷却;
    [SerializeField]
    Text 数值;
    [SerializeField]
    Transform 特效;

    bool 使用中 ;
    bool 冷却中;
    float 剩余冷却;
    float 剩余持续;
    float 已持续;

    // Start is called before the first frame update
    void Start()
    {
        初始化();
    }
    private void Update()
    {
        if (冷却中)
        {
            剩余冷却 -= Time.deltaTime;
            if (剩余冷却 <= 0)
            {
                剩余冷却 = 0;
                冷却中 = false;
                冷却.fillAmount = 0;
            }
            冷却.fillAmount = 剩余冷却 / 被动冷却时间;
            数值.text = ((int)剩余冷却).ToString();
        }
        else if (使用中)
        {
            剩余持续 -= Time.deltaTime;
            已持续 += Time.deltaTime;
            数值.text = ((int)剩余持续).ToString();
            // Divides by the same total that 剩余持续 started from, so the fill runs from 1 down to 0.
            使用.fillAmount = 剩余持续 / (持续时间+(int)道具数量);
            if (剩余持续 <= 0)
            {
                剩余持续 = 0;
                已持续 = 0;
                使用中 = false;
                冷却中 = true;
                剩余冷却 = 被动冷却时间;
                使用.fillAmount = 0;
                使用.gameObject.SetActive(false);
                玩家状态.道具数量变化(ID, -1);
            }
        }
        else
        {
            数值.text = "";
        }
    }

    public void 初始化()
    {
        // The string must match 玩家属性提升 by name; this tick adds 提速百分比 to max-speed percent only
        // while the boost is active.
        InvokeRepeating("玩家属性提升", 0, 游戏设置.属性刷新频率);
    }

    public void 事件(事件_破盾类 e)
    {
        if (!使用中)
        {
            使用中 = true;
            // With 持续时间 3 and 2 items, the boost lasts 5 s.
            剩余持续 = 持续时间 + (int)道具数量;
            使用.gameObject.SetActive(true);
            玩家状态.移动速度 *= (1 + 提速百分比 / 100);
            //生成特效
            Transform 特效物体 = Instantiate(特效, 玩家状态.Player.position, Quaternion.identity);
            特效物体.gameObject.SetActive(true);
            特效物体.SetParent(玩家状态.Player);
        }
    }

    public void 刷新描述()
    {
        描述 = "  当护盾被打破时,最大移速提升 ,<color=#FF0000>30%</color> ,持续<color=#FF0000>" + (持续时间 + (int)道具数量) + "</color> ("+持续时间+"+道具数量)\n 冷却: "+被动冷却时间;
    }

    void 玩家属性提升()
    {
        if (使用中)
        {
            玩家状态.玩家属性加成.移动速度_最大_百分比 += 提速百分比;
        }
    }
}
