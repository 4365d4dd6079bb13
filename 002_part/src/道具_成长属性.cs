/*
 * Builds a point pool from kills and elapsed time, capped at 100 per held item, and on every
 * refresh tick turns points times 积分成长 into the one bonus chosen by 类型. Both point gain and the
 * cap grow with item count.
 */
using UnityEngine;

public class 道具_成长属性 : 被动道具//成长属性是指击杀怪物获取积分,根据积分提升玩家的属性(攻击力,生命),每10秒获得5积分
{
    [SerializeField]
    float 积分成长 = 1;
    [SerializeField]
    float 击杀怪获得积分=1;
    [SerializeField]
    float 每10秒获得积分 = 5;
    [SerializeField]
    成长类型 类型;

    /// <summary>
    /// Points live only in this component, so they are gone once it is destroyed.
    /// </summary>
    float 当前积分;

    public enum 成长类型
    {
        最大生命,最大护盾,速度,攻击力
    }
    void Start()
    {
        初始化();
    }

    public void 初始化()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    public void 事件(事件_敌人死亡类 e)
    {
        // Each kill adds 击杀怪获得积分 per item; with defaults and 2 items that is 2 points, up to a cap
        // of 200.
        当前积分 += 击杀怪获得积分 * (int)道具数量;
        //设置上限
        if (当前积分 > 100* (int)道具数量)
        {
            当前积分 =100 * (int)道具数量;
        }
    }

    void 提升玩家属性()
    {
        // Passive gain converts 每10秒获得积分 per 10 s into this tick's interval. For example, 5 per 10
        // s at a 0.5 s refresh with 1 item adds 0.25. It has the same 100-per-item cap as kill points.
        当前积分 = Mathf.Min(当前积分 + 每10秒获得积分/10*游戏设置.属性刷新频率*(int)道具数量, 100 * (int)道具数量);
        // The int cast truncates: 37.8 points with 积分成长 1 adds 37. Only the branch for 类型 runs,
        // and any other value adds nothing.
        switch (类型)
        {
            case 成长类型.攻击力:
                玩家状态.玩家属性加成.攻击力_加成_百分百 +=(int)( 当前积分 * 积分成长);
                break;
            case 成长类型.最大生命:
                玩家状态.玩家属性加成.生命_加成_固定 +=(int)( 当前积分 * 积分成长 );
                break;
            case 成长类型.最大护盾:
                玩家状态.玩家属性加成.护盾_加成_固定 += (int)(当前积分 * 积分成长 );
                break;
            case 成长类型.速度:
                玩家状态.玩家属性加成.移动速度_加成_百分百 += (int)(当前积分 * 积分成长);
                break;
            default:
                break;
        }
    }

    public void 刷新描述()
    {
        // 类型.ToString() shows the enum member name; 攻击力 and 速度 get a percent sign because they
        // feed percentage bonuses.
        string 结果 = "击杀怪物和时间流逝能提升 "+类型.ToString()+"\n";
        结果 += "当前提升:  <color=#FF0000>" + (int)(当前积分 * 积分成长) + "</color> 最大: "+100 * (int)道具数量 * 积分成长 + "(" + 100f * 积分成长 + " * 数量)";
        if (类型 == 成长类型.攻击力 || 类型 == 成长类型.速度)
        {
            结果 += "<color=#FF0000>%</color>";
        }
        结果 += "\n";
        结果+= "<color=#FF0000> (道具消失属性会清空) </color>" ;
        描述 = 结果;
    }


}
