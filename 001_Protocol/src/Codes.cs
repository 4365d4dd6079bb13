/*
 * The op and sub codes the client's NetManager and USERHandler name (namespace Protocol, apart from
 * the const tables in Protocol.Code). The values are those the server and the senders write as
 * literals: the game module is op 11, the version check is sub 1001.
 */
namespace Protocol
{
    /// <summary>
    /// 操作码
    /// </summary>
    public enum OpCode
    {
        Account = 10,   //账号模块
        GAME = 11,      //游戏模块
    }

    /// <summary>
    /// 游戏模块的子操作码
    /// </summary>
    public enum AccountCode
    {
        CREATETIMIND = 110,         //创建服务器房间
        GAMEVERIFICATION = 1001,    //游戏验证
    }

    /// <summary>
    /// 用户模块的子操作码
    /// </summary>
    public enum UserCode
    {
        USER_CREAT = 0,
        USER_GET = 2,
        USER_MOVE = 3,
    }
}
