/*
 * Collects a name and password, refuses a blank field with a tip from TipPanel.instance, and sends
 * an ACCOUNT/LOGIN message through NetManager; the other button shows the RegPanel object and
 * hides this one.
 */
using UnityEngine;
using Protocol.Code;
using Protocol.Dto;
using UnityEngine.UI;
using UnityEngine.Video;

namespace 客户端
{
    public class LoginPanel : MonoBehaviour
    {
        public InputField InputFieldName;
        public InputField InputFieldPsd;
        public Button ButtonStart;
        public Button ButtonReg;
        public GameObject RegPanel;


        private void Start()
        {
            ButtonStart.onClick.AddListener(Login);
            ButtonReg.onClick.AddListener(delegate
            {
                RegPanel.SetActive(true);
                this.gameObject.SetActive(false);
            });
        }
        

        private SocketMsg socketMsg;

        void Login()
        {
            // The checks stop at the first empty field, so only one tip is shown, and
            // IsNullOrEmpty lets a name made only of spaces through.
            if (string.IsNullOrEmpty(InputFieldName.text))
            {
                TipPanel.instance.OpenTip("用户名不能为空");
                return;
            }

            if (string.IsNullOrEmpty(InputFieldPsd.text))
            {
                TipPanel.instance.OpenTip("密码不能为空");
                return;
            }

            AccountDto accountDto = new AccountDto(InputFieldName.text, InputFieldPsd.text);
            // A new message is built on every click and sent at once; the field only holds the
            // latest one.
            socketMsg = new SocketMsg(OpCode.ACCOUNT, AccountCode.LOGIN, accountDto);
            NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
        }
       
    }
}
