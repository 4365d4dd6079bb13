/*
 * Serializable pair of Account and Password strings, set directly or through the two-argument
 * constructor.
 */
using System;

namespace Protocol.Dto
{
	[Serializable]
	public class AccountDto
	{
		public string Account;
		public string Password;

		public AccountDto()
		{

		}
		public AccountDto(string acc, string pwd)
		{
			this.Account = acc;
			this.Password = pwd;
		}

	}
}
