namespace 客户端
{
    /// <summary>
    /// 消息处理基类: 处理一个操作码下按子操作码分来的消息
    /// </summary>
    public abstract class HandlerBase
    {
        public abstract void OnReceive(int subCode, object value);
    }
}
