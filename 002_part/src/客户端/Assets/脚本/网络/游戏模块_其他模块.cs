/*
 * Defines a game module whose receive and disconnect methods have empty bodies, so calling either
 * has no effect.
 */
namespace 客户端.Assets.脚本.网络
{
    public class 游戏模块_其他模块
    {
        public void 接收信息(int subCode, object value)
        { }

        public void 断开连接(int eventCode, object message)
        { }
    }
}
