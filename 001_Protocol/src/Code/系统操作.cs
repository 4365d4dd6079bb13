namespace Protocol.Code
{
    /// <summary>
    /// 系统请求操作码
    /// </summary>
    public class 系统操作
    {
        /// <summary>
        /// 游戏验证
        /// </summary>
        public const int 游戏验证 = 1001;
        /// <summary>
        /// 信息
        /// </summary>
        public const int 信息 = 1002;
    }
}
