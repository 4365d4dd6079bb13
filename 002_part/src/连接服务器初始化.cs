/*
 * Checks the backend at startup when 游戏设置.连接状态 is false, using two chained Bmob queries. The first
 * looks up this machine's IP in the blacklist table; a request error marks the game disconnected,
 * and any matching row also sets 游戏设置.黑名单. Only after that passes does the second query read the
 * init table, marking the game connected and copying the first row's 公告 and 版本 into 游戏设置. 连接中 is
 * true while a check runs and is cleared on every exit path of both callbacks.
 */
using cn.bmob.api;
using cn.bmob.exception;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 连接服务器初始化 : MonoBehaviour
{
    [SerializeField] BmobUnity Bmob;

    /// <summary>
    /// 检查连接状态
    /// </summary>
    public static bool 连接中 = true;

    public 连接服务器初始化(BmobUnity val) => this.Bmob = val;

    void Start()
    {
        if (!游戏设置.连接状态)
        {
            连接服务器();
        }
    }

    /// <summary>
    /// 开始连接服务器
    /// </summary>
    public void 连接服务器()
    {
        连接中 = true;
        BmobQuery MyQuery = new BmobQuery();

        // Filters the blacklist to rows whose IP equals this machine's address.
        MyQuery.WhereEqualTo("IP", 本机IP.GetIP());
        Bmob.Find<服务器黑名单表>(服务器黑名单表.TABLENAME,
                                                    MyQuery,
            (resp1, exception1) =>
        {

            if (exception1 != null)
            {
                //连接失败
                游戏设置.连接状态 = false;
                连接中 = false;
                return;
            }

            //查询IP是否被黑名单
            List<服务器黑名单表> 黑名单组 = new List<服务器黑名单表>(resp1.results);
            if (黑名单组.Count > 0)
            {
                //该IP在黑名单
                游戏设置.黑名单 = true;
                游戏设置.连接状态 = false;
                连接中 = false;
                return;
            }
            //检查本地版本和服务器版本是否一致

            MyQuery = new BmobQuery();
            //查询字段
            MyQuery.Select();

            // Nested inside the first callback so it runs only after the IP check succeeds.
            Bmob.Find<服务器初始化数据表>(服务器初始化数据表.TABLENAME,
                                                    MyQuery,
                (resp, exception) =>
            {
                if (exception != null)
                {
                    //连接失败
                    游戏设置.连接状态 = false;
                    连接中 = false;
                    return;
                }

                //连接成功
                游戏设置.连接状态 = true;
                连接中 = false;

                List<服务器初始化数据表> 数据组 = new List<服务器初始化数据表>(resp.results);

                // Only the first returned row is read.
                游戏设置.公告 = 数据组[0].公告;
                游戏设置.最新版本 = 数据组[0].版本;

            });

        });
    }
}
