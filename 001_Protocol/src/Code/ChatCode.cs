namespace Protocol.Code
{
	/// <summary>
	/// 聊天操作码
	/// </summary>
	public class ChatCode
	{
		public const int CREQ = 0;
		public const int SRES = 1;

	}
}
