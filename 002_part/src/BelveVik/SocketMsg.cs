namespace BelveVik
{
    /// <summary>
    /// 客户端发送的数据中的 数据列表信息
    /// </summary>
    public class SocketMsg
    {
        /// <summary>
        /// 操作码
        /// </summary>
        public int OpCode { get; set; }

        /// <summary>
        /// 子功能操作码
        /// </summary>
        public int SubCode { get; set; }


        /// <summary>
        /// 序列化数值
        /// </summary>
        public object Value { get; set; }

        public SocketMsg()
        {
        }

        public SocketMsg(int opCode, int subCode, object value)
        {
            OpCode = opCode;
            SubCode = subCode;
            Value = value;
        }
    }
}
