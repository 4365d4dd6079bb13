/*
 * Defines a toggled dash. The button uses 持续模式, with an upfront cost and an ongoing drain. 使用技能
 * flips 是否开启技能, shows or hides the effect and holds a 是否旋转 lock while the dash is on. Update eases
 * 当前冲刺速度 toward 最高冲刺速度 while on and back to 0 while off. While the speed is above 0 it pushes the
 * player along player.up by dash speed plus 移动速度.
 */
using UnityEngine;

public class 机型_战机 : 技能基础
{
    [SerializeField] private GameObject 技能特效;
    [SerializeField] private int 技能消耗 = 20;
    [SerializeField] private int 持续消耗 = 20;
    [SerializeField] private float 冷却时间 = 20;
    private float 最高冲刺速度 =10;
    private Transform player;
    private bool 是否开启技能;
    private float 当前冲刺速度=0;
    void Start()
    {
        player = 玩家状态.Player;
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_持续模式模式(transform, 技能图片, 冷却时间, 技能消耗,持续消耗);
    }

    void OnEnable()
    {
        // A dash left on when the craft was hidden (防御模式 death) is turned off through its button, which releases
        // the 是否旋转 lock and stops the button's drain.
        if (是否开启技能) 技能脚本.使用技能();
    }
    
    void Update()
    {
        // Dying mid-dash toggles the dash off directly, which also releases the rotation lock.
        if ((int)玩家状态.生命 <= 0 && 是否开启技能)
        {
            使用技能();
        }
        if (是否开启技能)
        {
            当前冲刺速度 = Mathf.Lerp(当前冲刺速度, 最高冲刺速度, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
        }
        else
        {
            // Lerp only approaches 0, so values under 0.1 snap to 0 to end the push.
            if (当前冲刺速度 > 0.1f)
            {
                当前冲刺速度 = Mathf.Lerp(当前冲刺速度, 0, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
            }
            else
            {
                当前冲刺速度 = 0;
            }
        }
       
        if (当前冲刺速度 > 0)
        {
            player.position += player.up * (当前冲刺速度+(float)玩家状态.移动速度) * Time.deltaTime;
        }
    }

    public override void 使用技能()
    {
        if (!是否开启技能)
        {
            // The dash starts at 20%, which is 2 of 10, so the boost is felt on the first frame.
            当前冲刺速度 = 最高冲刺速度*0.2f;
        }
       
        是否开启技能 = !是否开启技能;
        
        技能特效.SetActive(是否开启技能);
        if (是否开启技能)
        {
            // Each increment is matched by a decrement on the next toggle, which returns 是否旋转 to
            // its earlier value.
            操作.是否旋转++;
        }
        else
        {
            操作.是否旋转--;
        }
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
  
}
