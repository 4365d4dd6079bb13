/*
 * Defines a toggled ram dash that shares its speed handling with 机型_战机 but takes no rotation lock.
 * While on, it eases toward 最高冲刺速度 and rewrites the contact damage each frame from the current
 * speed. After toggling off it eases back to 0 while still pushing the player.
 */
using UnityEngine;

public class 机型_战机_穿梭者 : 技能基础
{
    [SerializeField] private int 技能消耗 = 20;
    [SerializeField] private int 持续消耗 = 20;
    [SerializeField] private float 冷却时间 = 20;
    [SerializeField] private float 移速与伤害比例=10;
    private float 最高冲刺速度 = 10;
    [SerializeField] private GameObject 技能特效;
    [SerializeField] private 近战伤害 碰撞伤害;
    private Transform player;
    private bool 是否开启技能;
    private float 当前冲刺速度 = 0;
    void Awake()
    {
        // The effect is active in Awake and hidden again in Start.
        技能特效.SetActive(true);
    }
    void Start()
    {
        技能特效.SetActive(false);
        player = 玩家状态.Player;
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_持续模式模式(transform, 技能图片, 冷却时间, 技能消耗, 持续消耗);
    }

    void OnEnable()
    {
        // A dash left on when the craft was hidden (防御模式 death) is turned off through its button, which stops the
        // button's drain and hides the effect.
        if (是否开启技能) 技能脚本.使用技能();
    }

    void Update()
    {
        // Dying mid-dash turns the dash off.
        if ((int)玩家状态.生命 <= 0 && 是否开启技能)
        {
            使用技能();
        }

        if (是否开启技能)
        {
            当前冲刺速度 = Mathf.Lerp(当前冲刺速度, 最高冲刺速度, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
            计算速度与伤害();
        }
        else
        {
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
            player.position += player.up * (当前冲刺速度 + (float)玩家状态.移动速度) * Time.deltaTime;
        }
    }

    void 计算速度与伤害()
    {
        // Damage is (dash + 移动速度) × 移速与伤害比例, truncated. For example, (6 + 4) × 10 = 100. It is
        // only updated while on, so after toggling off it keeps its last value.
        碰撞伤害.伤害参数.伤害 = (int)((当前冲刺速度+ (float)玩家状态.移动速度) * 移速与伤害比例);
    }
    public override void 使用技能()
    {
        if (!是否开启技能)
        {
            // The dash restarts at 20% of top speed on each activation.
            当前冲刺速度 = 最高冲刺速度 * 0.2f;
        }

        是否开启技能 = !是否开启技能;

        技能特效.SetActive(是否开启技能);
        
    }

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
}
