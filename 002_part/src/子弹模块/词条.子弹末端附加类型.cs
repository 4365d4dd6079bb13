namespace 子弹模块
{
    public partial class 词条
    {
        /// <summary>
        /// What a bullet leaves where its flight ends; 子弹词条字典 maps each to its object.
        /// </summary>
        public enum 子弹末端附加类型
        {
            爆炸,
            冲击波,
        }
    }
}
