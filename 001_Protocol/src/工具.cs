/*
 * 时间差 returns 原时间 minus 目标时间 in whole seconds, truncated toward zero, so 90.9 s gives 90.
 */
using System;

namespace Protocol
{
	/// <summary>
	/// 工具类
	/// </summary>
	public class 工具
	{
		/// <summary>
		/// 获取获取两个DateTime的时间差（单位：秒）
		/// </summary>
		public static int 时间差(DateTime 原时间, DateTime 目标时间)
		{
			TimeSpan ts = 原时间.Subtract(目标时间);
			int 秒 = (int)ts.TotalSeconds;
			return 秒;
		}




		public 工具(){



		}





	}
}
