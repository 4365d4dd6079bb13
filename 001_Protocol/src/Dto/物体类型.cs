/*
 * Short constants 1 to 5 that are assigned to the short 物体类型 field.
 */
namespace Protocol.Dto
{
    /// <summary>
    /// 物体类型
    /// </summary>
    public class 物体类型
    {
        public const short 玩家 = 1;
        public const short 炮台 = 2;
        public const short 怪物 = 3;
        public const short 子弹 = 4;
        public const short 道具 = 5;
    }
}
