// N5 from this player's side (NetTests sends them from the other player): what this player creates, launches, moves
// and destroys reaches the others through the relay (105, 501, 503, 106).
using Protocol.Dto;
using UnityEngine;
using Xunit;
using 客户端;

public class NetMoreTests : NetTest
{
    static GameObject 生成(string 路径, short 类型, System.Type 脚本)
    {
        EngineHost.RegisterPrefab(路径, () =>
        {
            var go = new GameObject(路径);
            go.AddComponent(脚本);
            var 同步 = go.AddComponent<物体网络同步组件>();
            同步.路径 = 路径;
            同步.类型 = 类型;
            return go;
        });
        GameObject o = null;
        EngineHost.Build(() => o = Object.Instantiate(Resources.Load<GameObject>(路径)));
        return o;
    }

    [Fact]
    public void 本方物体_创建发射移动销毁都发给其他玩家()
    {
        主机进入游戏();
        var 远程 = 远程玩家();
        远程加入(远程);
        var 弹 = 生成("物体/子弹/弹", 4, typeof(子弹飞行_推力));
        var 创建 = (物体创建数据)收到(远程, 105).Value;
        Assert.Equal(new[] { 1, 4 }, new[] { 创建.玩家ID, 创建.物体类型 });
        Assert.Equal("物体/子弹/弹", 创建.路径);
        var 推力 = (子弹推力数据)收到(远程, 501).Value;
        Assert.Equal(new[] { 1, 4, 10 }, new[] { 推力.玩家ID, 推力.物体类型, (int)推力.推力 });

        var 怪 = 生成("物体/怪物/怪", 3, typeof(生物移动));
        怪.GetComponent<生物移动>().AI_设置移动(new 移动数据 { 类型 = 移动数据.移动类型.平移, 移动方向 = new 坐标数据 { x = 100 } });
        var 动作 = (动作数据)收到(远程, 503).Value;
        Assert.Equal(new[] { 1, 3, 100 }, new[] { 动作.玩家ID, 动作.物体类型, 动作.动作_移动.移动方向.x });

        Object.Destroy(弹);
        var 销毁 = (物体基础数据)收到(远程, 106).Value;
        Assert.Equal(new[] { 1, 4, 创建.物体ID }, new[] { 销毁.玩家ID, 销毁.物体类型, 销毁.物体ID });
    }
}
