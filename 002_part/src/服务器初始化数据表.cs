/*
 * Bmob row type for the server_date table that carries 版本 and 公告; readFields and write map them to
 * the versions and gonggao columns after the base fields.
 */
using cn.bmob.io;

public class 服务器初始化数据表 : BmobTable {
    public const string TABLENAME = "server_date";

  
    public string 版本 { get; set; }
    public string 公告 { get; set; }

    public 服务器初始化数据表()
    {
    }

    public override void readFields(BmobInput input) {
        base.readFields (input);         

        this.版本 = input.getString ("versions");
        this.公告 = input.getString ("gonggao");
    }

	public override void write (BmobOutput output, bool all)
	{
		base.write (output, all);
        output.Put ("versions", 版本);
        output.Put ("gonggao", 公告);
	}

}
