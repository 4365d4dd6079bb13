using System;
using System.IO;
using System.Linq;
using System.Text;
using cn.bmob.api;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

// Online jobs (O1–O7): the cloud store in a folder of the test's own (BMOB_STORE_DIR) with the tables the jobs read,
// and the plainest UI objects the scripts' serialized fields point at.
public abstract class OnlineTest : EngineTest, IDisposable
{
    protected readonly string StoreDir;

    protected OnlineTest()
    {
        StoreDir = Path.Combine(DataDir, "store");
        Directory.CreateDirectory(StoreDir);
        Environment.SetEnvironmentVariable("BMOB_STORE_DIR", StoreDir);
        游戏设置.连接状态 = false;
        游戏设置.黑名单 = false;
        游戏设置.公告 = "";
        游戏设置.最新版本 = "";
        游戏设置.当前版本 = "0.4.0.4";
        Table("Ban_04");
        Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.4\",\"gonggao\":\"今日公告\"}");
    }

    public new void Dispose()
    {
        Environment.SetEnvironmentVariable("BMOB_STORE_DIR", null);
        base.Dispose();
    }

    // Writes a table file holding these rows (JSON objects).
    protected void Table(string name, params string[] rows)
    {
        File.WriteAllText(Path.Combine(StoreDir, name + ".json"), "[" + string.Join(",", rows) + "]", new UTF8Encoding(false));
    }

    protected void DropTable(string name) { File.Delete(Path.Combine(StoreDir, name + ".json")); }

    protected JsonData Rows(string name)
    {
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(StoreDir, name + ".json"), Encoding.UTF8));
    }

    // A ban row for the address the game reports for this machine.
    protected void BanThisMachine()
    {
        Table("Ban_04", "{\"objectId\":\"b1\",\"IP\":\"" + 本机IP.GetIP() + "\"}");
    }

    protected static BmobUnity NewBmob() { return new GameObject("Bmob").AddComponent<BmobUnity>(); }

    protected static T Ui<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return typeof(T) == typeof(Transform) ? go.transform as T : go.AddComponent<T>();
    }

    // A button with its label in the child "Text", as the scripts read it.
    protected static Button NewButton(string name, Transform parent = null)
    {
        Button button = Ui<Button>(name, parent);
        Ui<Text>("Text", button.transform);
        return button;
    }

    protected static string Label(Component button) { return button.transform.Find("Text").GetComponent<Text>().text; }

    protected static bool Logged(string part) { return EngineHost.Log.Any(l => l.Contains(part)); }
}

// The notice window (离线提醒窗口) of the main menu as the start builds it (MenusScenes.MainMenu), taken in the menu's
// first frame, and what its fields point at.
public class NoticeWindow
{
    public 离线提醒窗口 Window;
    public Button Board, State, Reconnect;
    public Text Notice, Status, Current, Latest, Error;
    public Transform ReconnectWindow, UpdateWindow;

    public NoticeWindow()
    {
        MenusScenes.MainMenu();
        Window = GameObject.Find("离线提醒窗口").GetComponent<离线提醒窗口>();
        Board = Field<Button>("排行榜");
        State = Field<Button>("状态");
        Notice = Field<Text>("公告");
        Status = Field<Text>("连接状态");
        Current = Field<Text>("当前版本");
        Latest = Field<Text>("最新版本");
        Error = Field<Text>("错误代码");
        ReconnectWindow = Field<Transform>("重连窗口");
        UpdateWindow = Field<Transform>("更新窗口");
        Reconnect = Window.transform.Find("重新连接").GetComponent<Button>();
    }

    T Field<T>(string name)
    {
        return (T)typeof(离线提醒窗口).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Window);
    }
}

// The score window of the death screen (MenusScenes.DeathScreen), as 提交战绩's fields hold it.
public class ScoreWindow
{
    public Transform Window;
    public InputField Name;
    public Button Submit;
    public Text Score;

    public ScoreWindow()
    {
        Window = 提交战绩.脚本.transform.Find("刷新记录窗口");
        Name = Window.Find("输入名称").GetComponent<InputField>();
        Submit = Window.Find("提交按钮").GetComponent<Button>();
        Score = Window.Find("分数text").GetComponent<Text>();
    }
}
