using System.Collections.Generic;
using LitJson;

/// <summary>
/// The record of one run, kept in the player's own list of records in the save folder.
/// </summary>
public class 个人战绩类
{
    public int 分数;
    public string 模式;
    public int 载具;
    public int 困难;
    public int 威胁;
    public int 材料;
    public string 版本;
    public string 日期;

    /// <summary>
    /// Takes the current run's figures and adds them to the saved list.
    /// </summary>
    public void 保存_个人战绩()
    {
        分数 = (int)((int)玩家状态.困难等级 * 100 + (float)玩家状态.城市威胁度) + (int)玩家状态.材料 / 10000;
        模式 = 游戏设置.游戏模式.ToString();
        载具 = 加载机型.加载机型ID;
        困难 = (int)玩家状态.困难等级;
        威胁 = (int)(float)玩家状态.城市威胁度;
        材料 = (int)玩家状态.材料;
        版本 = 游戏设置.当前版本;
        日期 = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        List<个人战绩类> 战绩列表 = new List<个人战绩类>();
        string 保存内容 = 文件保存与读取.读取("Save", "个人战绩");
        if (保存内容 != null && 保存内容 != "")
        {
            战绩列表.AddRange(JsonMapper.ToObject<个人战绩类[]>(保存内容));
        }
        战绩列表.Add(this);
        文件保存与读取.保存(JsonMapper.ToJson(战绩列表.ToArray()), "Save", "个人战绩");
    }
}
