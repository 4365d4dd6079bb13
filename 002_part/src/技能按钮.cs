/*
 * Drives one skill button in one of three modes: cooldown, charges, or a toggle that drains energy
 * over time. Call one of the three 设置技能初始化 methods first. Each stores its parameters and calls
 * 初始化显示, which resets the counters and shows only the widgets that mode uses. 使用技能 runs on a key
 * press in Update or from the UI button. It checks that a skill script is set, that no cooldown is
 * running and that there is enough energy, then sends "使用技能" to the skill script. Update counts
 * down the cooldown, adds charges, and refreshes the display every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[HideInInspector]
public enum 技能模式类型
{
    冷却模式,充能模式,持续模式
}

public class 技能按钮 : MonoBehaviour {

    /// <summary>
    /// Assigned by 技能列表 when the button is created; Update polls it and the PC label shows it.
    /// </summary>
    [HideInInspector] public KeyCode 按键;
    Sprite 图片;
    技能模式类型 技能模式;
    Transform 技能脚本;

    //通用
    float 冷却时间; //装技能参数
    float 当前冷却时间;

    //充能模式
    int 最大充能; //装技能参数
    /// <summary>
    /// Charges are added one at a time in Update until 最大充能 is reached, each after 充能时间 has passed.
    /// </summary>
    int 当前充能;
    float 充能时间; //装技能参数
    float 当前充能时间;

    int 能量消耗;
    int 持续消耗;
    /// <summary>
    /// True while a toggle-mode skill is running; each press flips it, and the drain tick stops
    /// once it is false.
    /// </summary>
    bool 持续模式开关;

    //设置显示的东西
    [SerializeField] Image image显示技能图片;
    [SerializeField] Image image冷却图片;
    [SerializeField] Text text冷却时间显示;
    [SerializeField] Text text按键显示;
    [SerializeField] Text text充能层数;
    [SerializeField] Image image充能进度;
    [SerializeField] GameObject 充能背景;
    [SerializeField] Transform 持续显示;
    [SerializeField] Text 消耗;
    [SerializeField] Button 按钮;

    public void 设置技能初始化_冷却模式(Transform 技能脚本, Sprite 图片, float 冷却时间, int 能量消耗)
    {
        this.能量消耗 = 能量消耗;
        this.技能脚本 = 技能脚本;
        this.图片 = 图片;
        this.冷却时间 = 冷却时间;
        this.技能模式 = 技能模式类型.冷却模式;
        初始化显示();
    }

    public void 设置技能初始化_持续模式模式(Transform 技能脚本, Sprite 图片, float 冷却时间, int 能量消耗, int 持续消耗)
    {
        this.持续消耗 = 持续消耗;
        this.能量消耗 = 能量消耗;
        this.技能脚本 = 技能脚本;
        this.图片 = 图片;
        this.冷却时间 = 冷却时间;
        this.技能模式 = 技能模式类型.持续模式;
        初始化显示();
    }

    public void 设置技能初始化_充能模式(Transform 技能脚本, Sprite 图片, float 冷却时间, int 最大充能, float 充能时间 , int 能量消耗)
    {
        this.能量消耗 = 能量消耗;
        this.技能脚本 = 技能脚本;
        this.图片 = 图片;
        this.冷却时间 = 冷却时间;
        this.技能模式 = 技能模式类型.充能模式;
        this.最大充能 = 最大充能;
        this.充能时间 = 充能时间;
        初始化显示();
    }

    void 初始化显示()
    {
        当前冷却时间 = 0;
        // Charge mode starts with zero charges, so the first use must wait one full 充能时间.
        当前充能 = 0;
        当前充能时间 = 0;
        持续模式开关 = false;
        image显示技能图片.overrideSprite = 图片;
        image冷却图片.fillAmount = 0;
        消耗.text = 能量消耗.ToString();
        if (游戏设置.平台 == 发布平台.安卓)
        {
            text按键显示.text = "";
        }
        else
        {
            // 字典.按键名称 supplies display names for some keys; any other key shows its enum name, for
            // example Alpha1.
            if (字典.按键名称.ContainsKey(按键))
            {
                text按键显示.text = 字典.按键名称[按键];
            }
            else
            {
                text按键显示.text = 按键.ToString();
            }
        }


        switch (技能模式)
        {
            case 技能模式类型.冷却模式:
                text充能层数.gameObject.SetActive(false);
                image充能进度.gameObject.SetActive(false);
                持续显示.gameObject.SetActive(false);
                充能背景.SetActive(false);
                break;
            case 技能模式类型.充能模式:
                text充能层数.gameObject.SetActive(true);
                image充能进度.gameObject.SetActive(true);
                持续显示.gameObject.SetActive(false);
                充能背景.SetActive(true);
                break;
            case 技能模式类型.持续模式:
                text充能层数.gameObject.SetActive(false);
                image充能进度.gameObject.SetActive(false);
                充能背景.SetActive(false);
                持续显示.gameObject.SetActive(true);
                break;
        }
    }

    public void 使用技能()
    {
        // A Transform tests false here if it was never set or has been destroyed.
        if (!技能脚本) //没有技能
            return;

        if (当前冷却时间 > 0) //正在冷却
            return;

        if (玩家状态.能量 < 能量消耗) //能量不足
            return;

        switch (技能模式)
        {
            case 技能模式类型.冷却模式:
                技能脚本.SendMessage("使用技能", SendMessageOptions.DontRequireReceiver);
                当前冷却时间 = 冷却时间;
                玩家状态.能量 -= 能量消耗; 
                break;
            case 技能模式类型.充能模式:
                // A use needs both a stored charge and no running cooldown, so 冷却时间 sets the
                // minimum gap between charges.
                if (当前充能 > 0)
                {
                    技能脚本.SendMessage("使用技能", SendMessageOptions.DontRequireReceiver);
                    当前冷却时间 = 冷却时间;
                    当前充能--;
                    玩家状态.能量 -= 能量消耗;
                }
                break;
            case 技能模式类型.持续模式:
                技能脚本.SendMessage("使用技能", SendMessageOptions.DontRequireReceiver);
                // Turning the skill on starts no cooldown, but turning it off does; "使用技能" is sent
                // both times, and each press deducts 能量消耗.
                if (持续模式开关)
                    当前冷却时间 = 冷却时间;
                持续模式开关 = !持续模式开关;
                玩家状态.能量 -= 能量消耗;
                // Every press restarts the drain chain: a pending tick is cancelled, so one chain
                // runs while the switch is on, and a tick does nothing once it is off.
                CancelInvoke("持续模式_持续消耗");
                Invoke("持续模式_持续消耗", 1f);
                break;
        }
    }

    void 持续模式_持续消耗()
    {
        if (!持续模式开关)
            return;

        //能量不足
        if (玩家状态.能量 < 持续消耗)
        {
            技能脚本.SendMessage("使用技能", SendMessageOptions.DontRequireReceiver);
            当前冷却时间 = 冷却时间;
            持续模式开关 = false;
            return;
        }

        玩家状态.能量 -= 持续消耗;
        // Rescheduling itself makes a running toggle drain 持续消耗 once a second; Invoke runs on
        // scaled time, so the drain pauses while time is paused.
        Invoke("持续模式_持续消耗", 1f);
    }

    void 技能信息动态显示()
    {
        if (玩家状态.能量 < 能量消耗)
        {
            // Only energy greys the button out; cooldown and missing charges are rejected inside
            // 使用技能 instead.
            按钮.interactable = false;
        }
        else
        {
            按钮.interactable = true;
        }

        //显示_冷却显示
        if (当前冷却时间 > 0)
        {
            // Example: with 冷却时间 4 and 2.5 seconds left, the fill is 0.625.
            image冷却图片.fillAmount = 当前冷却时间 / 冷却时间;
        }
        else
        {
            image冷却图片.fillAmount = 0;
        }

        // The cast truncates, so 2.5 seconds shows as 2 and the last half second shows 0.
        int 冷却时间显示 = (int)当前冷却时间;
        if (当前冷却时间 > 0)
        {
            text冷却时间显示.text = 冷却时间显示.ToString();
        }
        else
        {
            text冷却时间显示.text = "";
        }

        switch (技能模式)
        {
            case 技能模式类型.冷却模式:
                break;
            case 技能模式类型.充能模式:
                text充能层数.text = 当前充能.ToString();
                // When the charges are full the timer stays at 0, so the progress bar shows empty.
                image充能进度.fillAmount = 当前充能时间 / 充能时间;
                break;
            case 技能模式类型.持续模式:
                持续显示.gameObject.SetActive(持续模式开关);
                break;
        }
    }

    void Update () 
	{
        // Key input is ignored while time is paused; the timers below still run but advance by a
        // zero deltaTime.
        if(Time.timeScale > 0) //空格,数字1..2... 通过按键调用技能
        if (Input.GetKeyDown(按键))
        {
            使用技能();
        }

        if (当前冷却时间 > 0)
        {
            当前冷却时间 -= Time.deltaTime;
        }

        // Cooldown and toggle setups never set 最大充能, so on a fresh button this stays false and no
        // charges accrue.
        if (当前充能 < 最大充能)
        {
            if (当前充能时间 < 充能时间)
            {
                当前充能时间 += Time.deltaTime;
            }
            else
            {
                // The charge is granted on the frame after the timer reaches 充能时间; the timer then
                // restarts from 0 and any overshoot is lost.
                当前充能++;
                当前充能时间 = 0;
            }
        }
               
        技能信息动态显示();
	}
}
