/*
 * Integer operation codes, with LOGIN as 0 and REGIST as 1.
 */
namespace Protocol.Code
{
	/// <summary>
	///账号操作码 
	/// </summary>
	public class AccountCode
	{
	    public const int LOGIN = 0;
	    public const int REGIST = 1;
	}
}
