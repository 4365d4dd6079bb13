/*
 * Shows the server's text result of a login or registration in the tip panel and ignores other
 * sub-codes. value must be a string, or the cast throws.
 */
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
                    TipPanel.instance.OpenTip((string)value);
                    break;
            }
        }
    }
}
