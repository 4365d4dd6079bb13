namespace Protocol.Code
{
	/// <summary>
	///账号操作码 
	/// </summary>
	public class 账号操作
	{
		public const int 注册 = 0;
		public const int 登录 = 1;

	}
}
