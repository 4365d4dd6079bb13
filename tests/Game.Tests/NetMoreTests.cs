// N5 from this player's side (NetTests sends them from the other player): what this player creates, launches, moves,
// aims at and destroys reaches the others through the relay (105, 501, 503, 502, 106).
using System;
using Protocol.Dto;
using UnityEngine;
using Xunit;
using 客户端;

public class NetMoreTests : NetTest
{
    static GameObject 生成(string 路径, short 类型, Action<GameObject> 组件)
    {
        网络物体(路径, 类型, 组件);
        GameObject o = null;
        EngineHost.Build(() => o = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(路径)));
        return o;
    }

    [Fact]
    public void 本方物体_创建发射移动瞄准销毁都发给其他玩家()
    {
        主机进入游戏();
        var 远程 = 远程玩家();
        远程加入(远程);
        Assert.NotNull(收到(远程, 105)); // the host's snapshot (N6, with its copy of the joiner): what follows is live
        var 弹 = 生成("物体/子弹/弹", 4, g => g.AddComponent<子弹飞行_推力>());
        var 创建 = (物体创建数据)收到(远程, 105, m => ((物体创建数据)m.Value).路径 == "物体/子弹/弹").Value;
        Assert.Equal(new[] { 1, 4 }, new[] { 创建.玩家ID, 创建.物体类型 });
        var 推力 = (子弹推力数据)收到(远程, 501).Value;
        Assert.Equal(new[] { 1, 4, 10 }, new[] { 推力.玩家ID, 推力.物体类型, (int)推力.推力 });

        EngineHost.Build(() => new GameObject("生物列表").AddComponent<生物列表>());
        var 怪 = 生成("物体/怪物/怪", 3, g => { g.tag = "敌人"; g.AddComponent<敌人属性>(); g.AddComponent<生物移动>(); });
        怪.GetComponent<生物移动>().AI_设置移动(new 移动数据 { 类型 = 移动数据.移动类型.平移, 移动方向 = new 坐标数据 { x = 100 } });
        var 动作 = (动作数据)收到(远程, 503).Value;
        Assert.Equal(new[] { 1, 3, 100 }, new[] { 动作.玩家ID, 动作.物体类型, 动作.动作_移动.移动方向.x });

        生成("物体/炮台/激光", 2, g =>
        {
            var t = g.AddComponent<炮台_激光>();
            t.启用 = false;
            EngineHost.SetField(t, "攻击半径", 10f);
            EngineHost.SetField(t, "寻敌标签", new[] { 寻敌标签.敌人 });
        });
        var 瞄准 = (激光类攻击数据)收到(远程, 502).Value;
        Assert.Equal(new[] { 1, 2, 1, 3 }, new[] { 瞄准.炮台.玩家ID, 瞄准.炮台.物体类型, 瞄准.目标.玩家ID, 瞄准.目标.物体类型 });

        UnityEngine.Object.Destroy(弹);
        var 销毁 = (物体基础数据)收到(远程, 106).Value;
        Assert.Equal(new[] { 1, 4, 创建.物体ID }, new[] { 销毁.玩家ID, 销毁.物体类型, 销毁.物体ID });
    }
}
