namespace Protocol.Code
{
	/// <summary>
	/// 场景操作码
	/// </summary>
	public class 场景操作
	{

	}
}
