/*
 * Registration form that hides itself on Awake, checks the name, the password and the repeated
 * password, and sends an ACCOUNT/REGIST message through NetManager; the other button shows the
 * LoginPanel object and hides this one.
 */
using UnityEngine;
using Protocol.Code;
using Protocol.Dto;
using UnityEngine.UI;

namespace 客户端
{
    public class RegPanel : MonoBehaviour
    {
        public InputField InputFieldName;
        public InputField InputFieldPsd;
        public InputField InputFieldPsdRepeat;
        public Button Button2Login;
        public Button ButtonReg;
        public GameObject LoginPanel;


        private SocketMsg socketMsg;

        private void Awake()
        {
            // The panel starts hidden, and Unity defers Start until the object is first activated,
            // so the button listeners are only added the first time the panel is shown.
            this.gameObject.SetActive(false);
        }
        void Start()
        {
            ButtonReg.onClick.AddListener(Reg);
            Button2Login.onClick.AddListener(delegate {
                LoginPanel.SetActive(true);
                this.gameObject.SetActive(false);
            });

        }


        void Reg()
        {
            // The checks run in order and stop at the first failure, so the mismatch tip only
            // appears once all three fields are filled.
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

            if (string.IsNullOrEmpty(InputFieldPsdRepeat.text))
            {
                TipPanel.instance.OpenTip("重复密码不能为空");
                return;
            }
            if (InputFieldPsdRepeat.text != InputFieldPsd.text)
            {
                TipPanel.instance.OpenTip("两次密码不一致");
                return;
            }

            // Only the first password is sent; the repeated one is used just for the comparison.
            AccountDto accountDto = new AccountDto(InputFieldName.text, InputFieldPsd.text);
            socketMsg = new SocketMsg(OpCode.ACCOUNT, AccountCode.REGIST, accountDto);
            NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
        }

      
    }
}
