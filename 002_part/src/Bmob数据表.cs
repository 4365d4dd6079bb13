/*
 * Maps one run's score row to and from a Bmob table. readFields fills the properties from named
 * columns, and write puts them back under the same names. The 版本 property uses the column
 * "versions". Passive items are held as a dictionary of int id to ObscuredInt. They are converted
 * to and from a JSON object of string id to int count in each direction, so a dictionary {3: 2} is
 * stored as {"3":2}.
 */
using System.Collections.Generic;
using cn.bmob.io;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

/// <summary>
/// One leaderboard row of a run; the ban table uses the same columns.
/// </summary>
public class Bmob数据表 : BmobTable
{
    public int 分数 { get; set; }
    public string playerName { get; set; }
    public string 版本 { get; set; }
    public string 平台 { get; set; }
    public int 载具 { get; set; }
    public string IP { get; set; }
    public int 材料 { get; set; }
    public int 困难 { get; set; }
    public int 威胁 { get; set; }
    public string 游戏时间 { get; set; }
    /// <summary>
    /// ObscuredInt values are turned into plain ints when written and back from ints when read.
    /// </summary>
    public Dictionary<int, ObscuredInt> 被动道具 { get; set; }
    public List<int> 武器 { get; set; }
    public List<int> 僚机武器 { get; set; }

    public Bmob数据表()
    {
    }

    public override void readFields(BmobInput input)
    {
        // The base class reads its own columns before this row's columns.
        base.readFields(input);

        // The queries filter on "versions" and "IP", so those two column names are fixed.
        this.分数 = input.getInt("分数");
        this.playerName = input.getString("playerName");
        this.版本 = input.getString("versions");
        this.平台 = input.getString("平台");
        this.载具 = input.getInt("载具");
        this.IP = input.getString("IP");
        this.材料 = input.getInt("材料");
        this.困难 = input.getInt("困难");
        this.威胁 = input.getInt("威胁");
        this.游戏时间 = input.getString("游戏时间");
        // Passive items are kept as a JSON text of id → count.
        this.被动道具 = new Dictionary<int, ObscuredInt>();
        string 道具 = input.getString("被动道具");
        // A null or empty text leaves 被动道具 as an empty dictionary rather than null.
        if (道具 != null && 道具 != "")
        {
            foreach (KeyValuePair<string, int> item in JsonMapper.ToObject<Dictionary<string, int>>(道具))
            {
                // int.Parse throws if a key is not a number. If two keys parse to the same id, the
                // later one overwrites the earlier.
                this.被动道具[int.Parse(item.Key)] = item.Value;
            }
        }
        this.武器 = input.getList<int>("武器");
        this.僚机武器 = input.getList<int>("僚机武器");
    }

    public override void write(BmobOutput output, bool all)
    {
        base.write(output, all);
        output.Put("分数", 分数);
        output.Put("playerName", playerName);
        output.Put("versions", 版本);
        output.Put("平台", 平台);
        output.Put("载具", 载具);
        output.Put("IP", IP);
        output.Put("材料", 材料);
        output.Put("困难", 困难);
        output.Put("威胁", 威胁);
        output.Put("游戏时间", 游戏时间);
        Dictionary<string, int> 道具 = new Dictionary<string, int>();
        // When 被动道具 is null, the empty dictionary is still written, as "{}".
        if (被动道具 != null)
        {
            foreach (KeyValuePair<int, ObscuredInt> item in 被动道具)
            {
                // For example, key 3 with value 2 becomes "3": 2.
                道具[item.Key.ToString()] = item.Value;
            }
        }
        output.Put("被动道具", JsonMapper.ToJson(道具));
        output.Put("武器", 武器);
        output.Put("僚机武器", 僚机武器);
    }
}
