using System.Collections.Generic;
using Protocol.Dto;
using UnityEngine;
using UnityEngine.UI;

namespace 客户端
{
    /// <summary>
    /// Sponsor list screen: one row per sponsor the server sends.
    /// </summary>
    public class 获取赞助列表 : MonoBehaviour
    {
        public static 获取赞助列表 脚本;

        /// <summary>
        /// Child 0 is the row template; rows are named by sponsor id.
        /// </summary>
        [SerializeField]
        private Transform 列表;

        void Awake()
        {
            脚本 = this;
        }

        public void 响应服务器_获取赞助列表(object value)
        {
            IEnumerable<赞助基础数据> 数据 = value as IEnumerable<赞助基础数据>;
            if (数据 == null) return;
            for (int i = 列表.childCount - 1; i > 0; i--)
            {
                Destroy(列表.GetChild(i).gameObject);
            }
            foreach (赞助基础数据 item in 数据)
            {
                Transform 行 = Instantiate(列表.GetChild(0));
                行.SetParent(列表);
                行.localScale = Vector3.one;
                行.gameObject.SetActive(true);
                行.name = item.id.ToString();
                行.Find("Text").GetComponent<Text>().text = item.名称 + "  " + item.数值 + "  " + item.留言;
            }
        }
    }
}
