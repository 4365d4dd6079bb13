/*
 * Five integer constants, numbered 0 to 4, that callers use to tell operations apart.
 */
namespace Protocol.Code
{
	/// <summary>
	/// 玩家功能
	/// </summary>
	public class USERCode
	{
	    public const int CreatUser = 0;
        public const int RemoveUser = 1;
        public const int GetUser = 2;
        public const int MoveUser = 3;
        public const int 测试 = 4;
    }
}
