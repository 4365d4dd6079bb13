using cn.bmob.api;
using UnityEngine;
using Xunit;

// O1 start-up online check and O2 notice window, against the local cloud store.
public class OnlineCheckTests : OnlineTest
{
    static void StartupCheck(BmobUnity bmob)
    {
        EngineHost.Build(() => EngineHost.SetField(new GameObject("连接服务器初始化").AddComponent<连接服务器初始化>(), "Bmob", bmob));
    }

    [Fact]
    public void StartupCheck_ReadsNoticeAndVersion_AndTheNoticeWindowShowsThem()
    {
        Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.5\",\"gonggao\":\"新版本上线\"}");
        BmobUnity bmob = NewBmob();
        StartupCheck(bmob);
        NoticeWindow notice = new NoticeWindow(bmob);
        Frames(1);
        Assert.False(游戏设置.连接状态); // the answers come on later frames
        Frames(3);

        Assert.True(游戏设置.连接状态);
        Assert.False(连接服务器初始化.连接中);
        Assert.Equal("新版本上线", 游戏设置.公告);
        Assert.Equal("0.4.0.5", 游戏设置.最新版本);

        notice.Open();
        Frames(1);
        Assert.Equal("新版本上线", notice.Notice.text);
        Assert.True(notice.Board.interactable);
        Assert.True(notice.UpdateWindow.gameObject.activeSelf);
        Assert.Equal("v0.4.0.4", notice.Current.text);
        Assert.Equal("v0.4.0.5", notice.Latest.text);
        Assert.False(notice.Window.gameObject.activeSelf);
    }

    [Fact]
    public void StartupCheck_BannedIp_LeavesTheGameOfflineAndBlacklisted_AndReconnectStaysBlocked()
    {
        BanThisMachine();
        BmobUnity bmob = NewBmob();
        StartupCheck(bmob);
        Frames(4);
        Assert.True(游戏设置.黑名单);
        Assert.False(游戏设置.连接状态);
        Assert.False(连接服务器初始化.连接中);
        Assert.Equal("", 游戏设置.公告);

        NoticeWindow notice = new NoticeWindow(bmob);
        notice.Open();
        Frames(1);
        Assert.Equal("错误:029", notice.Error.text);
        Assert.False(notice.Board.interactable);

        Table("Ban_04");
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:029", notice.Error.text);
        Assert.False(游戏设置.连接状态);
    }

    [Fact]
    public void StartupCheck_FailedLookups_LeaveTheGameOffline_AndTheWindowShowsError001()
    {
        foreach (string missing in new[] { "Ban_04", "server_date" })
        {
            EngineHost.Reset();
            Table("Ban_04");
            Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.4\",\"gonggao\":\"x\"}");
            DropTable(missing);
            连接服务器初始化.连接中 = true;
            BmobUnity bmob = NewBmob();
            StartupCheck(bmob);
            NoticeWindow notice = new NoticeWindow(bmob);
            Frames(4);
            Assert.False(游戏设置.连接状态);
            Assert.False(游戏设置.黑名单);
            Assert.False(连接服务器初始化.连接中);

            notice.Open();
            Frames(1);
            Assert.Equal("错误:001", notice.Error.text);
            Assert.False(notice.Board.interactable);
        }
    }

    [Fact]
    public void NoticeWindow_Reconnect_ConnectsOrFailsOrFindsTheBan()
    {
        DropTable("server_date");
        BmobUnity bmob = NewBmob();
        NoticeWindow notice = new NoticeWindow(bmob);
        notice.Open();
        Frames(1);
        Assert.Equal("错误:001", notice.Error.text);

        notice.Reconnect.onClick.Invoke();
        Assert.Equal("正在重新连接", notice.Status.text);
        Assert.False(notice.State.interactable);
        Assert.True(notice.ReconnectWindow.gameObject.activeSelf);
        Frames(4);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:001", notice.Error.text);
        Assert.True(notice.State.interactable);

        Table("server_date", "{\"objectId\":\"s1\",\"versions\":\"0.4.0.4\",\"gonggao\":\"重连公告\"}");
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.True(游戏设置.连接状态);
        Assert.Equal("连接成功,点击关闭", notice.Status.text);
        Assert.Equal("", notice.Error.text);
        Assert.Equal("重连公告", notice.Notice.text);
        Assert.False(notice.UpdateWindow.gameObject.activeSelf);
        Assert.True(notice.Board.interactable);

        // A ban found on reconnect blocks as the start-up check does.
        游戏设置.连接状态 = false;
        BanThisMachine();
        notice.Open();
        notice.Reconnect.onClick.Invoke();
        Frames(4);
        Assert.True(游戏设置.黑名单);
        Assert.False(游戏设置.连接状态);
        Assert.Equal("连接失败,点击关闭", notice.Status.text);
        Assert.Equal("错误:029", notice.Error.text);
    }
}
