using Protocol.Code;

namespace 客户端
{
    /// <summary>
    /// 账号消息处理: 登录和注册的结果显示在提示面板上
    /// </summary>
    public class AccoutHandler : HandlerBase
    {
        public override void OnReceive(int subCode, object value)
        {
            switch (subCode)
            {
                case AccountCode.LOGIN:
                case AccountCode.REGIST:
                    string 信息 = value as string;
                    if (信息 != null && TipPanel.instance != null)
                    {
                        TipPanel.instance.OpenTip(信息);
                    }
                    break;
            }
        }
    }
}
