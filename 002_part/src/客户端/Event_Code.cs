namespace 客户端
{
    /// <summary>
    /// 客户端事件码 (ManagerBase.Add / Execute 的 eventCode)
    /// </summary>
    public enum Event_Code
    {
        SEND_MESSAGE = 0,   //发送网络消息: Execute(SEND_MESSAGE, SocketMsg)
    }
}
