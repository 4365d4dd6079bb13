/// <summary>
/// 服务器黑名单表
/// </summary>

public class 服务器黑名单表 : Bmob数据表
{
    /// <summary>
    /// IP ban list table; a row matching this machine's IP blocks the connection.
    /// </summary>
    public const string TABLENAME = "Ban_04";

}
