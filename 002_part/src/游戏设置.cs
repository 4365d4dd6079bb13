/*
 * Holds game-wide settings and events in static fields, copies inspector values into them on
 * Awake, and persists the volume levels as JSON through 文件保存与读取 under "Config"/"config". 开始游戏
 * reinitialises several game systems, fires the start event, then loads the scene that matches the
 * static 游戏模式. 游戏结束执行事件 fires both end events and then replaces the in-game one, so its listeners
 * last for a single game while global listeners stay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using LitJson;
using UnityEngine.Events;

public class 游戏设置 : MonoBehaviour {

    public static 游戏模式 游戏模式;

    // 基本配置
    public static float 属性刷新频率 = 1f;          //单位： s
    public static 发布平台 平台 = 发布平台.PC;
    public static float 标准帧率 = 60f;
    // 游戏配置
    public static float 主音量 = 0.6f;
    public static float 音效音量 = 1f;
    public static float 音乐音量 = 1f;
    public static int 解锁区块价格 = 300;
    public static int 区块大小 = 16;                //单位： 单位方块大小
    #region 数据
    [SerializeField]
    private 发布平台 发布平台;
    [SerializeField]
    private bool 调试模式;

    [SerializeField]
    private string 版本 = "0.4.0.4";

    public static string 当前版本 = "0.4.0.4";
    public static bool 打开调试模式 = false;
    public static bool 连接状态 = false;
    public static string 公告 = "";
    public static string 最新版本 = "";
    public static bool 黑名单 = false;
    public static bool 伤害显示 = true;
    #endregion
    // 场景切换事件
    public static 带参事件_Int 切换场景事件 = new 带参事件_Int();

    public static UnityEvent 开始游戏事件_全局事件 = new UnityEvent();
    public static UnityEvent 游戏结束事件_全局事件 = new UnityEvent();
    public static UnityEvent 游戏结束事件_游戏内事件 = new UnityEvent();


    /// <summary>
    /// Forwards Unity's scene-loaded callback, with the level index, to 切换场景事件 listeners.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        切换场景事件.Invoke(level);
    }

    /// <summary>
    /// The inspector fields override the static defaults; if no config could be read, the current
    /// volumes are written out so a file exists at the next launch.
    /// </summary>
    void Awake()
    {
        平台 = 发布平台;
        当前版本 = 版本;
        打开调试模式 = 调试模式;
        if (读取配置文件() == false)
        {
            保存配置文件();
        }
    }

    // 返回主菜单
    public static void 返回主菜单()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
    }

    // 退出游戏
    public static void 退出游戏()
    {
        Application.Quit();
    }

    public static void 重新开始()
    {
        UI管理.关闭UI界面();
        开始游戏();
    }

    public static void 切换画质(int 等级)
    {
        QualitySettings.SetQualityLevel(等级);
    }

    //修改分辨率
    public static void 修改分辨率(int 宽, int 高, bool 全屏 = true)
    {
        Screen.SetResolution(宽, 高, 全屏);
    }

    //设置音量大小
    public static void 设置音乐大小(float val)
    {
        // Clamps to the 0..1 range, e.g. 1.3 becomes 1 and -0.2 becomes 0, then saves so the
        // change persists; the two setters below follow the same steps.
        if (val > 1f)
        {
            val = 1f;
        }
        if (val < 0f)
        {
            val = 0f;
        }
        音乐音量 = val;
        保存配置文件();
    }


    //设置音量大小
    public static void 设置音效大小(float val)
    {
        if (val > 1f)
        {
            val = 1f;
        }
        if (val < 0f)
        {
            val = 0f;
        }
        音效音量 = val;
        保存配置文件();
    }

    //设置音量大小
    public static void 设置主音量大小(float val)
    {
        if (val > 1f)
        {
            val = 1f;
        }
        if (val < 0f)
        {
            val = 0f;
        }
        主音量 = val;
        保存配置文件();
    }

    // 开始游戏
    public static void 开始游戏(int 场景)
    {

    }
    // 开始游戏
    public static void 开始游戏()
    {
        // These systems are reinitialised before the scene load is requested, so the new scene
        // starts from their reset state.
        玩家状态.脚本.状态初始化();
        加载机型.脚本.加载();
        生物登记表.初始化();
        触发事件.初始化();

        商店系统.脚本.初始化();

        // Replacing these dictionaries drops any entries left from a previous run.
        敌人死亡后.积分池 = new Dictionary<string, int>();
        区块.已解锁区块 = new Dictionary<Vector2Int, Transform>();

        开始游戏事件_全局事件.Invoke();

        // A 游戏模式 value with no case here loads no scene; 自定义模式 maps to the scene named "测试模式".
        switch (游戏模式)
        {
                case 游戏模式.冒险模式:
                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("冒险模式");
                        break;
                case 游戏模式.无尽模式:
                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("无尽模式");
                        break;
                case 游戏模式.防御模式:
                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("防御模式");
                        break;
                case 游戏模式.自定义模式:

                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("测试模式");
                        break;
                case 游戏模式.无尽梦魇:
                        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("无尽梦魇");
                        break;
            case 游戏模式.多人模式_无尽:
                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("多人模式_无尽");
                break;
        }
    }

    public static void 游戏结束执行事件()
    {
        游戏结束事件_全局事件.Invoke();
        游戏结束事件_游戏内事件.Invoke();
        // Replacing the in-game event after it fires drops every listener added during that game,
        // while the global event keeps its listeners.
        游戏结束事件_游戏内事件 = new UnityEvent();
    }

    //保存配置文件到本地储存
    private static void 保存配置文件()
    {
        // Only the three volumes and the version are serialised.
        string 配置文件 = JsonMapper.ToJson(new 配置数据类()
        {
            主音量 = 主音量,
            音效音量 = 音效音量,
            音乐音量 = 音乐音量,
            版本 = 当前版本
        });
        文件保存与读取.保存(配置文件, "Config", "config");
    }

    //读取配置文件
    private static bool 读取配置文件()
    {
        string 获取到的字符串 = 文件保存与读取.读取("Config", "config");
        // A missing or empty file returns false, which makes Awake write a default config.
        if (获取到的字符串 == null || 获取到的字符串 == "")
        {
            return false;
        }
        else
        {
            配置数据类 获取到的配置文件 = JsonMapper.ToObject<配置数据类>(获取到的字符串);
            // Only the volumes are restored; the stored version is not copied back, so 当前版本 keeps
            // the inspector value.
            主音量 = (float)获取到的配置文件.主音量;
            音效音量 = (float)获取到的配置文件.音效音量;
            音乐音量 = (float)获取到的配置文件.音乐音量;
            return true;
        }
    }
}
