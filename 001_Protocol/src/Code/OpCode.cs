namespace Protocol.Code
{
	/// <summary>
	/// 操作码
	/// </summary>
	public class OpCode
	{
		/// <summary>
		/// 空操作
		/// </summary>
		public const int RPC = -1;
		/// <summary>
		/// 账号模块
		/// </summary>
		public const int ACCOUNT = 0;
		/// <summary>
		/// 用户模块
		/// </summary>
		public const int USER = 1;
		/// <summary>
		/// 匹配模块
		/// </summary>
		public const int MATCH = 2;
		/// <summary>
		/// 聊天模块
		/// </summary>
		public const int CHAT = 3;
		/// <summary>
		/// 战斗位移模块
		/// </summary>
		public const int FIGHT = 4;
		/// <summary>
		/// 角色模块
		/// </summary>
		public const int Role = 5;



		public const int 账号模块 = 10;  //包含（账号登录、账号注册）模块
		public const int 游戏模块 = 11;  //包含（游戏匹配、创建房间、加入房间）以及（游戏数据同步）
		public const int 聊天模块 = 12;  //包含（服务器广播、个人消息）（世界、组队、国家）
		public const int 其他模块 = 13;

















		
	}
}
