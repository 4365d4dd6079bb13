/*
 * Routes system replies. Code 10001 opens a confirmation panel with a title and message, and 10002
 * appends the message and its response code to the system message panel. Other codes do nothing.
 */
using UnityEngine;
using Protocol.Dto;

namespace 客户端
{
    public class 系统模块 : MonoBehaviour
    {
        public void 接收信息(int SubCode, System.Object value)
        {
            switch(SubCode)
            {
                case 10001:
                    系统消息(value);
                    break;
                case 10002:
                    服务器消息(value);
                    break;
            }
        }

        void 系统消息(System.Object value)
        {
            服务器返回信息 返回信息 = value as 服务器返回信息;
            // A payload that is not 服务器返回信息 is dropped silently.
            if (返回信息 == null) return;
            确认面板.打开(返回信息.标题, 返回信息.信息, 确认面板.面板类型.确认, null, null);
        }

        void 服务器消息(System.Object value)
        {
            服务器返回信息 返回信息 = value as 服务器返回信息;
            if (返回信息 == null) return;
            系统消息面板.脚本.添加消息(返回信息.信息, 返回信息.响应代码);
        }
    }
}
