/*
 * Dispatches server replies by SubCode. Version info marks the connection as up and loads scene 1,
 * and a notice stores its text. Leaderboard, upload and sponsor replies go to those scripts'
 * static 脚本 instances. Unknown codes are ignored.
 */
using Protocol.Dto;
using UnityEngine;

namespace 客户端
{
    public class 游戏模块
    {
        public void 接收信息(int SubCode, System.Object value)
        {
            switch(SubCode)
            {
                case 1007:
                    游戏信息 信息 = value as 游戏信息;
                    // A null or wrongly typed payload returns without changing any settings.
                    if (信息 == null) return;
                    游戏设置.最新版本 = 信息.游戏版本;
                    // The connection flags are set before the scene load begins.
                    连接服务器初始化.连接中 = false;
                    游戏设置.连接状态 = true;
                    主菜单.载入场景(1);
                    break;
                case 1003:
                    公告 公告信息 = value as 公告;
                    if (公告信息 == null) return;
                    游戏设置.公告 = 公告信息.内容;
                    break;
                case 1004:
                    排行榜.脚本.响应服务器_获取排行榜数据(value);
                    break;
                case 1006:
                    排行榜.脚本.响应服务器_获取排行榜玩家战绩(value);
                    break;
                case 1005:
                    提交战绩.脚本.响应服务器_上传战绩(value);
                    break;
                case 1009:
                    获取赞助列表.脚本.响应服务器_获取赞助列表(value);
                    break;
            }
        }
    }
}
