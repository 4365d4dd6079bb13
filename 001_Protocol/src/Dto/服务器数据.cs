namespace Protocol.Dto
{
	/// <summary>
	/// 服务器数据
	/// </summary>
	class 服务器数据
	{
	}
}
