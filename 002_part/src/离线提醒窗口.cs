/*
 * Shows the online-status window at start-up. It waits until 连接服务器初始化.连接中 clears, then 显示 reads
 * the flags in 游戏设置: a blacklisted client gets an error and a disabled leaderboard, and a
 * connected one gets the announcement, an update prompt when the versions differ, and the window
 * hides itself. 连接服务器 retries through Bmob by looking up the local IP in a ban table first and
 * only then loading the server data row, which fills 游戏设置 and calls 显示 again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 离线提醒窗口 : MonoBehaviour
{
    [SerializeField]
    private cn.bmob.api.BmobUnity Bmob;
    [SerializeField]
    private Button 排行榜;
    [SerializeField]
    private Text 公告;

    [SerializeField]
    private Transform 重连窗口;
    [SerializeField]
    private Text 连接状态;
    [SerializeField]
    private Button 状态;

    [SerializeField]
    private Transform 更新窗口;
    [SerializeField]
    private Text 当前版本;
    [SerializeField]
    private Text 最新版本;


    [SerializeField]
    private Text 错误代码;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        transform.localPosition = Vector3.zero;
        while (连接服务器初始化.连接中) yield return null;
        显示();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void 按钮_重新连接()
    {
        连接服务器();
    }

    private void 显示()
    {
        if(游戏设置.黑名单)
        {
            错误代码.text = "错误:029";
            排行榜.interactable = false;
            return;
        }

        if (游戏设置.连接状态)
        {

            排行榜.interactable = 游戏设置.连接状态;
            公告.text = 游戏设置.公告;

            // Any difference between the version strings shows the prompt, whether the latest
            // version is newer or not.
            if (游戏设置.当前版本 != 游戏设置.最新版本)
            {
                更新窗口.gameObject.SetActive(true);
                当前版本.text = "v" + 游戏设置.当前版本;
                最新版本.text = "v" + 游戏设置.最新版本;
            }
            else
            {
                更新窗口.gameObject.SetActive(false);
            }

            // The window hides itself only when connected, and stays open on errors.
            gameObject.SetActive(false);
        }
        else
        {
            排行榜.interactable = 游戏设置.连接状态;
            错误代码.text = "错误:001";
        }
    }
    public void 连接服务器()
    {
        // The ban branch makes the status button clickable and returns without a query.
        if (游戏设置.黑名单)
        {
            连接状态.text = "连接失败,点击关闭";
            错误代码.text = "错误:029";
            状态.interactable = true;
            重连窗口.gameObject.SetActive(true);
            return;
        }

        连接状态.text = "正在重新连接";
        错误代码.text = "";
        状态.interactable = false;
        重连窗口.gameObject.SetActive(true);

        cn.bmob.io.BmobQuery query = new cn.bmob.io.BmobQuery();
        query.WhereEqualTo("IP", 本机IP.GetIP());
        {
            Bmob.Find<服务器黑名单表>("Ban_04", query, (resp1, exception1) =>
            {
                // A failed lookup stops the chain; a ban found blocks as the start-up check does.
                if (exception1 != null)
                {
                    连接状态.text = "连接失败,点击关闭";
                    错误代码.text = "错误:001";
                    游戏设置.连接状态 = false;
                    状态.interactable = true;
                    return;
                }
                if (resp1.results.Count > 0)
                {
                    游戏设置.黑名单 = true;
                    // Once the flag is set, the second call takes the ban branch at once, so the
                    // recursion ends there.
                    连接服务器();
                    return;
                }

                query = new cn.bmob.io.BmobQuery();
                query.Select();
                {
                    // This query is nested in the first callback, so it runs only after the IP
                    // check passes.
                    Bmob.Find<服务器初始化数据表>("server_date", query, (resp, exception) =>
                    {
                        if (exception != null)
                        {
                            连接状态.text = "连接失败,点击关闭";
                            错误代码.text = "错误:001";
                            游戏设置.连接状态 = false;
                            状态.interactable = true;
                            return;
                        }
                        游戏设置.连接状态 = true;
                        List<服务器初始化数据表> L = new List<服务器初始化数据表>(resp.results);
                        // Only the first returned row supplies the announcement and latest
                        // version.
                        游戏设置.公告 = L[0].公告;
                        游戏设置.最新版本 = L[0].版本;
                        显示();
                        // 显示 may already have hidden the window before this status text is set.
                        连接状态.text = "连接成功,点击关闭";
                        错误代码.text = "";
                        状态.interactable = true;

                    });
                }
            });
        }
    }
}
