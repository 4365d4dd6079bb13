// O4, the part OnlineTests leaves: a passive item count changed past 玩家状态 is found by the items' mirror.
using UnityEngine;
using Xunit;

public class OnlineMoreTests : OnlineTest
{
    [Fact]
    public void O4_AnItemCountChangedPastThePlayerIsReported()
    {
        游戏设置.连接状态 = true;
        OnlineAntiCheatTests.Guard(false, true);
        玩家状态.道具数量变化(31, 1);
        玩家状态.玩家道具[31] = 5;
        玩家状态.道具数量变化(31, 1);
        Frames(4);
        Assert.Equal(1, Rows("Ban_04").Count);
        Assert.Equal("{\"31\":6}", (string)Rows("Ban_04")[0]["被动道具"]);
        Assert.False(EngineHost.QuitRequested);
    }
}
