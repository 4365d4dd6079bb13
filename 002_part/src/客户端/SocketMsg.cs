namespace 客户端
{
    /// <summary>
    /// 客户端的消息: 与服务端的 BelveVik.SocketMsg 同一形状, 同一编码 (EncodeTool)
    /// </summary>
    public class SocketMsg : BelveVik.SocketMsg
    {
        public SocketMsg()
        {
        }

        public SocketMsg(int opCode, int subCode, object value) : base(opCode, subCode, value)
        {
        }
    }
}
