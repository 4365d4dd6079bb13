using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemiesTests : EngineTest
{
    // E1: two 10-damage bullets kill a 20-health enemy; its receivers (icon, registry, drop in the 怪物死亡 mode,
    // 敌人死亡后) and the kill event's listeners answer, and it leaves 生物列表.
    [Fact]
    public void E1_AnEnemyHitUntilDeadTellsItsReceiversAndLeaves()
    {
        EnemiesScenes.Level();
        EnemiesScenes.ItemBox(7);
        GameObject 奖励 = null, 能量包 = null;
        EngineHost.Build(() =>
        {
            奖励 = new GameObject("奖励");
            奖励.SetActive(false);
            var item = new GameObject("道具_能量包").AddComponent<道具_能量包>();
            能量包 = EngineHost.RegisterPrefab(null, () =>
            {
                var pack = new GameObject("能量包");
                pack.AddComponent<Rigidbody>();
                pack.AddComponent<能量包>();
                return pack;
            });
            EngineHost.SetField(item, "能量包", 能量包.transform);
            触发事件.注册道具事件(item.transform);
        });
        var 模型 = new GameObject("模型").transform;
        var enemy = EnemiesScenes.Enemy("敌人", new Vector3(5, 0, 0), 20, e =>
        {
            模型.SetParent(e.transform);
            e.AddComponent<生物图标显示>();
            var reg = e.AddComponent<生物登记>();
            EngineHost.SetField(reg, "物体", 模型);
            var drop = e.AddComponent<物品掉落>();
            EngineHost.SetField(drop, "掉落内容", new[] { new 掉落物品参数 { 物品池 = 物品池类型.最低级, 掉落概率 = 1 } });
            EngineHost.SetField(drop, "额外掉落", new 额外掉落参数[0]);
            EngineHost.SetField(e.AddComponent<敌人死亡后>(), "激活物体", new 激活物体方式 { 物体 = new[] { 奖励.transform } });
        });
        Frames(2);
        Assert.Contains(enemy.transform, 生物列表.脚本.敌人列表);
        Assert.Contains(模型, 生物登记表.生物表[生物类型.召唤物]);
        var icon = GameObject.Find("Canvas").transform.Find("UI/状态显示/生物图标显示");
        Assert.Equal(1, icon.childCount);

        EnemiesScenes.Bullet(new Vector3(4, 0, 0), Vector3.right, 10);
        Frames(10);
        Assert.Equal(10, enemy.GetComponent<敌人属性>().生命);
        Assert.True(enemy.activeSelf);
        EnemiesScenes.Bullet(new Vector3(4, 0, 0), Vector3.right, 10);
        Frames(10);

        Assert.True(enemy == null);
        Assert.Equal(0, icon.childCount);
        Assert.DoesNotContain(模型, 生物登记表.生物表[生物类型.召唤物]);
        Assert.Equal(1, EnemiesScenes.掉落物.childCount);
        Assert.True(奖励.activeSelf);
        Assert.NotNull(GameObject.Find("能量包(Clone)"));
        Assert.All(生物列表.脚本.敌人列表, t => Assert.True(t == null));
        Assert.Equal(0, EngineHost.ErrorCount);
    }
}
