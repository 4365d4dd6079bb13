/*
 * Serializable pair of integers, UserId and ChatType, filled directly or by the two-argument
 * constructor.
 */
using System;

namespace Protocol.Dto
{
	[Serializable]
	public class ChatDto
	{
		public int UserId;
		public int ChatType;


		public ChatDto()
		{

		}
		public ChatDto(int userId, int chatType)
		{
			this.UserId = userId;
			this.ChatType = chatType;
		}
	}
}
