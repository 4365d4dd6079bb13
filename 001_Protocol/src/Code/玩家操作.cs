namespace Protocol.Code
{
	/// <summary>
	/// 玩家操作码
	/// </summary>
	public class 玩家操作
	{
		/// <summary>
		/// 连接服务器
		/// </summary>
		public const int 连接服务器 = 101;
		/// <summary>
		/// 加入游戏场景
		/// </summary>
		public const int 加入游戏 = 102;
		/// <summary>
		/// 获取当前游戏场景所有数据
		/// </summary>
		public const int 获取当前游戏所有数据 = 103;
		/// <summary>
		/// 物体基础数据同步
		/// </summary>
		public const int 物体基础数据同步 = 104;
		/// <summary>
		/// 创建物体
		/// </summary>
		public const int 创建物体 = 105;
		/// <summary>
		/// 删除物体
		/// </summary>
		public const int 删除物体 = 106;
		/// <summary>
		/// 调用物体方法
		/// </summary>
		public const int 调用物体函数 = 107;
		/// <summary>
		/// 玩家生命变化
		/// </summary>
		public const int 玩家生命变化 = 108;
        /// <summary>
        /// 伤害显示
        /// </summary>
        public const int 伤害显示 = 109;
        /// <summary>
        /// 创建服务器房间
        /// </summary>
        public const int 创建服务器房间 = 110;
        /// <summary>
        /// 加入服务器房间
        /// </summary>
        public const int 加入服务器房间 = 111;

        /// <summary>
        /// 创建其他玩家
        /// </summary>
        public const int 创建其他玩家 = 201;
        /// <summary>
        /// 难度等级同步
        /// </summary>
        public const int 困难等级同步 = 202;
    }
}
