/*
 * Fills a list UI with one text row per leaderboard entry the server returns, and writes one
 * player's detailed record into a single text field. Both handlers take an untyped server value
 * and return without changing anything if it is not the expected type. Item, vehicle and mode
 * names come from lookup tables and fall back to the raw id.
 */
using System.Collections.Generic;
using Protocol.Dto;
using UnityEngine;
using UnityEngine.UI;

namespace 客户端
{
    /// <summary>
    /// Leaderboard screen: one row per entry the server sends, and one player's full record.
    /// </summary>
    public class 排行榜 : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the instance that woke most recently is the one the static field points
        /// to.
        /// </summary>
        public static 排行榜 脚本;

        /// <summary>
        /// Child 0 is the row template; rows are named by entry id.
        /// </summary>
        [SerializeField]
        private Transform 列表;
        [SerializeField]
        private Text 战绩显示;

        void Awake()
        {
            脚本 = this;
        }

        public void 响应服务器_获取排行榜数据(object value)
        {
            IEnumerable<排行榜基础数据> 数据 = value as IEnumerable<排行榜基础数据>;
            if (数据 == null) return;
            // Deletes rows from the last one down to index 1 and keeps the template at index 0.
            // Unity's Destroy is deferred, so index 0 stays the template while the new rows are
            // cloned below.
            for (int i = 列表.childCount - 1; i > 0; i--)
            {
                Destroy(列表.GetChild(i).gameObject);
            }
            // Ranks follow the order the server sent the entries in, starting at 1.
            int 名次 = 1;
            foreach (排行榜基础数据 item in 数据)
            {
                Transform 行 = Instantiate(列表.GetChild(0));
                行.SetParent(列表);
                // SetParent keeps world scale, so local scale is reset to make the clone match the
                // template.
                行.localScale = Vector3.one;
                行.gameObject.SetActive(true);
                行.name = item.id.ToString();
                行.Find("Text").GetComponent<Text>().text = 名次 + "  " + item.name + "  " + item.分数 + "  " + 载具名称(item.载具id) + "  " + 时间(item.游戏时间) + "  " + item.平台;
                名次++;
            }
        }

        public void 响应服务器_获取排行榜玩家战绩(object value)
        {
            排行榜玩家战绩 战绩 = value as 排行榜玩家战绩;
            if (战绩 == null || 战绩.数据 == null) return;
            排行榜详细数据 数据 = 战绩.数据;
            // The mode is cast to the 游戏模式 enum. It prints the member name when the value is
            // defined and the bare number otherwise.
            string 文本 = 数据.name + "\n分数:" + 数据.分数 + "\n模式:" + (游戏模式)数据.游戏模式 + "\n载具:" + 载具名称(数据.载具id)
                + "\n时间:" + 时间(数据.游戏时间) + "\n困难等级:" + 数据.困难等级 + "\n困难进度:" + 数据.困难进度
                + "\n金钱:" + 数据.金钱 + "\n版本:" + 数据.游戏版本 + "\n武器:";
            if (战绩.武器列表 != null)
            {
                foreach (int id in 战绩.武器列表) 文本 += " " + 道具名称(id);
            }
            文本 += "\n僚机武器:";
            if (战绩.僚机武器列表 != null)
            {
                foreach (int id in 战绩.僚机武器列表) 文本 += " " + 道具名称(id);
            }
            文本 += "\n被动道具:";
            if (战绩.被动道具 != null)
            {
                foreach (排行榜数据_被动道具 item in 战绩.被动道具) 文本 += " " + 道具名称(item.道具id) + "x" + item.道具数量;
            }
            战绩显示.text = 文本;
        }

        private static string 载具名称(int id)
        {
            // An id missing from 字典.机型 is shown as its number.
            return 字典.机型.ContainsKey(id) ? 字典.机型[id].Name : id.ToString();
        }

        private static string 道具名称(int id)
        {
            return 字典.道具.ContainsKey(id) ? 字典.道具[id].Name : id.ToString();
        }

        /// <summary>
        /// Seconds as hh:mm:ss.
        /// </summary>
        private static string 时间(int 秒数)
        {
            // For example, 3725 seconds gives 01:02:05. Hours above 99 print with more digits.
            return (秒数 / 3600).ToString("00") + ":" + (秒数 % 3600 / 60).ToString("00") + ":" + (秒数 % 60).ToString("00");
        }
    }
}
