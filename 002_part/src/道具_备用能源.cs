/*
 * A one-use emergency heal: when a hit would leave life under 20% of max, a channel starts that
 * restores full life and shield in 回血次数 installments over 持续时间, then consumes one item stack and
 * enters cooldown. Update runs a three-state machine (cooldown, active, idle) that also drives the
 * two fill images and the countdown text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 道具_备用能源 : 被动道具
{
    [SerializeField]
    float 被动冷却时间 = 10;
    [SerializeField]
    float 持续时间 = 10;
    [SerializeField]
    Image 使用;
    [SerializeField]
    Image 冷却;
    [SerializeField]
    Text 数值;

    bool 使用中;
    bool 冷却中;
    float 剩余冷却;
    float 剩余持续;
    float 回血计时;
    int 回血次数=60;
    float 回血量;
    float 回盾量;

    // Start is called before the first frame update
    void Start()
    {
        初始化();
    }
    private void Update()
    {
        // Cooldown is checked before 使用中, so while cooling down no healing runs even if 事件 has set
        // 使用中 again.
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
            回血计时+= Time.deltaTime;
            数值.text = ((int)剩余持续).ToString();
            使用.fillAmount = 剩余持续/持续时间;
            if (剩余持续 <= 0)
            {
                剩余持续 = 0;
                回血计时 = 0;
                使用中 = false;
                冷却中 = true;
                剩余冷却 = 被动冷却时间;
                玩家状态.道具数量变化(ID, -1);
                使用.fillAmount = 0;
                使用.gameObject.SetActive(false);
            }
            // With the defaults of 10 s and 60 installments, a heal fires about every 0.167 s, 60
            // times in total.
            if (回血计时 >= 持续时间 / 回血次数)
            {
                回血计时 = 0;
                回血();
            }
        }
        else
        {
            数值.text = "";
        }
    }

    public void 初始化()
    {

    }

    public void 事件(事件_受伤类 e)
    {
        if (!使用中)
        {
            if (玩家状态.生命 - e.参数.伤害 < 玩家状态.最大生命 * 0.2f)
            {
                使用中 = true;
                剩余持续 = 持续时间;
                使用.gameObject.SetActive(true);
            }
        }
    }

    public void 刷新描述()
    {
        描述 = "  当生命少于 <color=#FF0000>20%</color> 时,缓慢恢复100%的生命与护盾,冷却: " + 被动冷却时间 + "\n <color=#FF0000>消耗道具</color> \n ";
    }

    void 回血()
    {
        float 总回血量 = 玩家状态.最大生命;
        float 总护盾量 = 玩家状态.最大护盾;
        // Fractions carry over: after the integer part is applied only the remainder is kept, so
        // max life 100 gives 1.666 per tick and nothing is lost to truncation over the run.
        回血量 += 总回血量 / 回血次数;


        玩家状态.回复_生命((int)回血量);

        回血量 %= 1;

        回盾量 += 总护盾量 / 回血次数;
        int 回盾 = (int)回盾量;
        回盾量 %= 1;
        // Clamps the gain so shield never goes above max shield.
        if (玩家状态.护盾+回盾> 总护盾量)
        {
            回盾 = (int)总护盾量 -玩家状态.护盾;
        }

        玩家状态.护盾 += 回盾;
    }
}
