/*
 * A Unity UI component that sends non-empty input-field text as a chat request through NetManager
 * and shows received text. Start stores the component in the static instance so other code can
 * reach ShowMs.
 */
using UnityEngine;
using Protocol.Code;
using UnityEngine.UI;

namespace 客户端
{
    public class Chat : MonoBehaviour
    {

        public InputField inputField;//获取输入信息
        public Button buttonSend;//发送按钮
        public SocketMsg socketMsg;//发送或接受消息
        public Text text;//聊天文本
        public static Chat instance;


        //初始化定义方法
        void Start()
        {
            instance = this;
            buttonSend.onClick.AddListener(MySend);//给发送按钮添加监听
        }

        //发送信息方法
        void MySend()
        {
            if (!string.IsNullOrEmpty(inputField.text))//string类中定义的静态方法,判断inputField文本是否为空
            {
                string sendStr = inputField.text;
                socketMsg = new SocketMsg(OpCode.CHAT, ChatCode.CREQ, sendStr);
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
                // The field is cleared only after the message is handed off. Empty input only logs
                // an error.
                inputField.text = "";
            }
            else
            {
                Debug.LogError("发送失败，字符串为空");
            }
        }

        //展示信息方法
        public void ShowMs(string s)
        {
            // Replaces the whole text rather than appending to it.
            text.text = s;
        }

    }
}
