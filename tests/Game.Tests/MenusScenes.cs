// What the menu tests build as the engine would: the main menu (MainMenuScene, shared with examples/Host) with the
// in-game window the menu keeps (UI管理's panels, the settings menu, the death menu, the shop), the mode scenes and a
// vehicle prefab.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class MenusScenes
{
    public static UI管理 UI;
    public static 设置菜单 设置;
    public static Animator 内容, 死亡;
    public static CanvasGroup 窗口;
    public static GameObject 关闭物体;
    public static 调试界面 调试;
    public static Slider 音乐, 音效;
    public static readonly Dictionary<string, Button> 按钮 = new Dictionary<string, Button>();

    // The mode scenes, in the order of 游戏模式 from build index 2 (自定义模式 loads 测试模式).
    public static readonly string[] 模式场景 = { "冒险模式", "无尽模式", "防御模式", "测试模式", "无尽梦魇", "多人模式_无尽" };

    // Registers the build list and vehicles 1 and 101, then loads scene 0 (with the window, kept) and the main menu it
    // loads (scene 1), and runs the menu's first frame.
    // `run`: the window holds the shop a run start resets, with the UI its refresh writes (ItemsScenes.Shop; all odds
    // on its cheapest tier).
    public static void MainMenu(bool window = false, bool debug = false, bool run = false)
    {
        按钮.Clear();
        // A new process: the static events hold no listeners of an earlier world, the volumes, the chosen vehicle and
        // the connection are the defaults.
        游戏设置.开始游戏事件_全局事件 = new UnityEngine.Events.UnityEvent();
        游戏设置.切换场景事件 = new 带参事件_Int();
        游戏设置.主音量 = 0.6f;
        游戏设置.连接状态 = 游戏设置.黑名单 = false;
        连接服务器初始化.连接中 = true;
        游戏设置.音效音量 = 游戏设置.音乐音量 = 1f;
        加载机型.加载机型ID = 1;
        游戏设置.连接状态 = false;
        Vehicle("战车");
        Vehicle("战机");
        MainMenuScene.Register();
        EngineHost.RegisterScene(0, "LoginStart", () =>
        {
            MainMenuScene.Login();
            EngineHost.SetField(MainMenuScene.设置, "调试模式", debug);
            if (window) Window(debug, run);
        });
        for (int i = 0; i < 模式场景.Length; i++) EngineHost.RegisterScene(i + 2, 模式场景[i], () => new GameObject("敌人组"));
        EngineHost.LoadScene(0);
        EngineHost.Frame(1f / 60f);
        EngineHost.Frame(1f / 60f);
    }

    public static void Click(string name) { 按钮[name].onClick.Invoke(); }

    // The event system's part: `button` is clicked during the next frame, from an Update, as the engine delivers a click.
    public static void ClickInFrame(Button button)
    {
        EngineHost.Build(() => new GameObject("EventSystem").AddComponent<FrameClick>().按钮 = button);
        EngineHost.Frame(1f / 60f);
    }

    class FrameClick : MonoBehaviour
    {
        public Button 按钮;

        void Update()
        {
            按钮.onClick.Invoke();
            Destroy(gameObject);
        }
    }

    // A vehicle prefab under 物体/机型/<name>: a box collider (2 wide), a rigidbody, its model and an empty weapon module.
    public static void Vehicle(string name, float height = 3)
    {
        if (Resources.Load("物体/机型/" + name)) return; // a test's own prefab stays
        EngineHost.RegisterPrefab("物体/机型/" + name, () =>
        {
            var v = new GameObject(name);
            v.AddComponent<BoxCollider>().size = new Vector3(2, height, 1);
            v.AddComponent<Rigidbody>();
            MainMenuScene.Row(v.transform, "模型", true);
            MainMenuScene.Row(v.transform, "攻击模块", true);
            return v;
        });
    }

    // The in-game window: hidden in the menu by 游戏窗口控制, kept with the player root across loads.
    static void Window(bool debug, bool run)
    {
        var root = new GameObject("游戏窗口");
        窗口 = root.AddComponent<CanvasGroup>();
        var 控制 = new GameObject("游戏窗口控制").AddComponent<游戏窗口控制>();
        EngineHost.SetField(控制, "游戏窗口", 窗口);
        EngineHost.SetField(控制, "主菜单关闭物体", new[] { 关闭物体 = new GameObject("主菜单关闭物体") });
        Transform t = root.transform;
        UI = root.AddComponent<UI管理>();
        UI.游戏内容界面 = 内容 = MainMenuScene.Ui<Animator>(t, "游戏内容界面");
        UI.作弊菜单 = MainMenuScene.Row(t, "作弊菜单", true).transform;
        UI.作弊菜单.localPosition = new Vector3(2000, 0, 0);

        // The settings menu is UI管理's menu panel (Esc).
        设置 = MainMenuScene.Ui<设置菜单>(t, "设置菜单");
        UI.菜单界面 = 设置.gameObject.AddComponent<Animator>();
        var 画质 = new List<Transform>();
        var 视野 = new List<Transform>();
        foreach (var 档 in new[] { "低", "中", "高" })
        {
            画质.Add(Choice("画质" + 档, 档, t));
            视野.Add(Choice("视野" + 档, 档, t));
        }
        EngineHost.SetField(设置, "画质按钮", 画质.ToArray());
        EngineHost.SetField(设置, "视野按钮", 视野.ToArray());
        int[] 等级 = { 0, 2, 5 }, 距离 = { 5, 10, 15 };
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            画质[i].GetComponent<Button>().onClick.AddListener(() => { 设置.按钮_画质按钮(等级[n]); 设置.按钮_画质按钮_外观变化(画质[n]); });
            视野[i].GetComponent<Button>().onClick.AddListener(() => { 设置.按钮_视野按钮(距离[n]); 设置.按钮_视野按钮_改观变化(视野[n]); });
        }
        var 开关 = MainMenuScene.Ui<Image>(t, "伤害显示");
        EngineHost.SetField(设置, "伤害显示开关", 开关);
        Button("伤害显示", 开关.transform).onClick.AddListener(() => 设置.按钮_伤害显示(开关));
        EngineHost.SetField(设置, "音乐", Volume("音乐", t, () => 设置.滑动条_音乐()));
        EngineHost.SetField(设置, "音效", Volume("音效", t, () => 设置.滑动条_音效()));
        音乐 = t.Find("音乐/Slider").GetComponent<Slider>();
        音效 = t.Find("音效/Slider").GetComponent<Slider>();
        var 分辨率 = MainMenuScene.Ui<Dropdown>(t, "分辨率");
        foreach (var size in new[] { "1920x1080", "1280x720", "640x400" }) 分辨率.options.Add(new Dropdown.OptionData(size));
        分辨率.onValueChanged.AddListener(v => 设置.按钮_修改分辨率(分辨率));
        Button("自杀", t).onClick.AddListener(设置.自杀结束游戏);
        Button("继续游戏", t).onClick.AddListener(设置.按钮_继续游戏);
        Button("设置_重新开始", t).onClick.AddListener(设置.按钮_重新开始);
        Button("设置_返回菜单", t).onClick.AddListener(设置.按钮_返回菜单);

        // The death screen and its buttons.
        var 死亡菜单 = DeathScreen(t);
        UI.死亡界面 = 死亡 = 死亡菜单.GetComponent<Animator>();
        Button("返回菜单", t).onClick.AddListener(死亡菜单.返回菜单);
        Button("重新开始", t).onClick.AddListener(死亡菜单.重新开始);
        EngineHost.SetField(GameObject.Find("加载机型").GetComponent<玩家状态>(), "死亡界面", 死亡);

        if (debug)
        {
            // The debug panel: a dummy target and one monster row (from the template row).
            调试 = MainMenuScene.Ui<调试界面>(t, "调试界面");
            EngineHost.SetField(调试, "靶子", Creature("靶子").transform);
            var 怪物列表 = MainMenuScene.Row(调试.transform, "怪物列表", true).transform;
            MainMenuScene.Row(怪物列表, "模板", false, "名称", "图标");
            EngineHost.SetField(调试, "怪物列表", 怪物列表);
            EngineHost.SetField(调试, "刷怪", new[] { new 刷怪内容 { 新名称 = "", 目标 = Creature("怪物").transform } });
        }
        if (run) ItemsScenes.Shop(t, new[] { 1f, 0, 0, 0, 0 });
        var 保留 = GameObject.Find("加载系统不销毁物体").GetComponent<加载系统不销毁物体>();
        保留.不销毁物体 = new List<GameObject>(保留.不销毁物体) { root }.ToArray();
    }

    // The death screen under `parent`: 死亡菜单, its animator, and 提交战绩 with what its fields point at: the score
    // window (closed) holding the score, the name and the submit button, the record check and the cloud store.
    public static 死亡菜单 DeathScreen(Transform parent)
    {
        var 菜单 = MainMenuScene.Ui<死亡菜单>(parent, "死亡菜单");
        菜单.gameObject.AddComponent<Animator>();
        var 战绩 = 菜单.gameObject.AddComponent<提交战绩>();
        var 窗口 = MainMenuScene.Row(菜单.transform, "刷新记录窗口", false).transform;
        var 提交 = MainMenuScene.Row(窗口, "提交按钮", true, "Text");
        提交.AddComponent<Button>().onClick.AddListener(战绩.写入新记录);
        EngineHost.SetField(战绩, "刷新记录窗口", 窗口);
        EngineHost.SetField(战绩, "分数text", MainMenuScene.Ui<Text>(窗口, "分数text"));
        EngineHost.SetField(战绩, "输入名称", MainMenuScene.Ui<InputField>(窗口, "输入名称"));
        EngineHost.SetField(战绩, "提交按钮", 提交.transform);
        EngineHost.SetField(战绩, "检测纪录", MainMenuScene.Row(菜单.transform, "检测纪录", true, "Text").transform);
        EngineHost.SetField(战绩, "Bmob脚本", MainMenuScene.Ui<cn.bmob.api.BmobUnity>(菜单.transform, "Bmob"));
        return 菜单;
    }

    static GameObject Creature(string name)
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var c = new GameObject(name);
            c.tag = "敌人";
            return c;
        });
    }

    static Button Button(string name, Transform parent)
    {
        return 按钮[name] = MainMenuScene.Ui<Button>(parent, name);
    }

    static Transform Choice(string key, string name, Transform parent)
    {
        var b = MainMenuScene.Row(parent, name, true, "Text", "Image");
        按钮[key] = b.AddComponent<Button>();
        return b.transform;
    }

    static Transform Volume(string name, Transform parent, System.Action changed)
    {
        var v = MainMenuScene.Row(parent, name, true);
        var slider = MainMenuScene.Ui<Slider>(v.transform, "Slider");
        MainMenuScene.Row(v.transform, "进度显示", true, "Text");
        slider.onValueChanged.AddListener(x => changed());
        return v.transform;
    }
}
