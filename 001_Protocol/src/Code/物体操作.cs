namespace Protocol.Code
{
    /// <summary>
    /// 物体操作码
    /// </summary>
    public class 物体操作
    {
        /// <summary>
        /// 设置子弹推力
        /// </summary>
        public const int 设置子弹推力 = 501;
        /// <summary>
        /// 炮台攻击
        /// </summary>
        public const int 炮台攻击 = 502;
        /// <summary>
        /// 物体移动
        /// </summary>
        public const int 物体移动 = 503;
    }
}
