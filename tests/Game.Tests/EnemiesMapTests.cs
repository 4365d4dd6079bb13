// Job E5, the map's scatter and arena: zones that scatter chests, swap machines and objects, the arena's periodic
// chests and its activity limit, built as a scene holds them and run on the stand-in.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemiesMapTests : EngineTest
{
    // The objects under `par`, checked to lie inside `at` ± `half` and at least `间隔` apart.
    static List<Transform> Placed(Transform par, Vector3 at, Vector2 half, float 间隔)
    {
        var all = new List<Transform>();
        foreach (Transform t in par)
        {
            Assert.InRange(t.position.x, at.x - half.x, at.x + half.x);
            Assert.InRange(t.position.y, at.y - half.y, at.y + half.y);
            foreach (var o in all) Assert.True(Vector3.Distance(o.position, t.position) >= 间隔);
            all.Add(t);
        }
        return all;
    }

    // Serialized fields: name, value, name, value ...
    static void Set(Component c, params object[] f) { for (int i = 0; i < f.Length; i += 2) EngineHost.SetField(c, (string)f[i], f[i + 1]); }

    static void NoErrors() { Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log)); }

    // J21: in a run, a chest zone (20x10) places its 4 chests apart and sets them up at its level (the level's
    // picture); a machine zone too small for more than one holds 1 of its 3, drawing its prize from the zone's pool;
    // both zones are gone after 0.1 s.
    [Fact]
    public void E5_ZonesScatterChestsAndSwapMachines()
    {
        var 图片 = new Sprite();
        var 奖品图 = new List<Sprite>();
        GameObject 宝箱区 = null, 抽奖区 = null;
        ItemsScenes.Run(new[] { 1f, 0f, 0f, 0f, 0f }, () =>
        {
            EngineHost.RegisterResource("Texture/UI/宝箱/史诗", 图片);
            foreach (int id in new[] { 10001, 10002, 10004 })
            {
                var s = new Sprite();
                奖品图.Add(s);
                EngineHost.RegisterResource(字典.道具[id].图片, s);
            }
            var 特殊建筑 = MainMenuScene.Row(new GameObject("场景组件").transform, "特殊建筑", true, "宝箱", "抽奖机").transform;
            var 宝箱 = EngineHost.RegisterPrefab(null, () => ItemsScenes.Chest(宝箱等级类型.低级, Vector3.zero).gameObject);
            var 抽奖机 = EngineHost.RegisterPrefab(null, () => ItemsScenes.Machine(物品池类型.宝箱_武器, Vector3.zero).gameObject);
            宝箱区 = new GameObject("宝箱区");
            宝箱区.transform.position = new Vector3(50, 20, 0);
            宝箱区.transform.localScale = new Vector3(20, 10, 1);
            Set(宝箱区.AddComponent<地图区块_宝箱刷新>(), "宝箱", 宝箱.transform, "等级", 宝箱等级类型.史诗,
                "刷新数量", 4, "间隔", 2f);
            抽奖区 = new GameObject("抽奖区");
            抽奖区.transform.position = new Vector3(-30, 0, 0);
            Set(抽奖区.AddComponent<地图区块_抽奖机刷新>(), "抽奖机", 抽奖机.transform,
                "刷新数量", 3, "间隔", 5f, "物品池", 物品池类型.低级);
        });
        Frames(10);
        var 特殊 = GameObject.Find("场景组件").transform.Find("特殊建筑");
        var chests = Placed(特殊.Find("宝箱"), new Vector3(50, 20, 0), new Vector2(10, 5), 2);
        Assert.Equal(4, chests.Count);
        foreach (var c in chests) Assert.Same(图片, c.GetComponent<SpriteRenderer>().sprite);
        var machines = Placed(特殊.Find("抽奖机"), new Vector3(-30, 0, 0), new Vector2(0.5f, 0.5f), 5);
        Assert.Single(machines);
        Assert.Contains(machines[0].Find("获得").GetComponent<SpriteRenderer>().sprite, 奖品图);
        Assert.True(宝箱区 == null && 抽奖区 == null);
        NoErrors();
    }

    // J21: 随机生成物体 at distance 50 (a 10x10 area): an entry with no distance band places its 3 (stored inactive,
    // shown, under par, turned and sized in range); one whose band misses 50 places none; one whose band holds 50
    // places its 2; one whose spacing no point of the area keeps from the earlier objects places none.
    [Fact]
    public void E5_ObjectsScatterByDistanceBandAndSpacing()
    {
        System.Func<string, Transform> 预制 = n => EnemiesScenes.Prefab(n, go => go.SetActive(false));
        Transform par = null;
        EngineHost.Build(() =>
        {
            par = new GameObject("物体组").transform;
            var g = new GameObject("随机生成物体");
            g.transform.position = new Vector3(30, 40, 0);
            g.transform.localScale = new Vector3(10, 10, 1);
            Set(g.AddComponent<随机生成物体>(), "par", par, "物体", new[]
            {
                new 物体属性 { 物体 = 预制("石头"), 数量取值区间 = new Vector2Int(3, 4), 间隔 = 1, 概率 = 1,
                    初始旋转 = new Vector2(10, 20), 初始大小 = new Vector2(2, 3) },
                new 物体属性 { 物体 = 预制("树"), 数量取值区间 = new Vector2Int(1, 2), 刷新距离区间 = new Vector2(0, 10), 概率 = 1 },
                new 物体属性 { 物体 = 预制("草"), 数量取值区间 = new Vector2Int(2, 3), 刷新距离区间 = new Vector2(40, 60), 概率 = 1 },
                new 物体属性 { 物体 = 预制("塔"), 数量取值区间 = new Vector2Int(2, 3), 间隔 = 20, 概率 = 1 },
            });
        });
        Frames(2);
        var all = Placed(par, new Vector3(30, 40, 0), new Vector2(5, 5), 0);
        var names = new List<string>();
        foreach (var t in all)
        {
            names.Add(t.name);
            Assert.True(t.gameObject.activeSelf);
            if (t.name != "石头(Clone)") continue;
            Assert.InRange(t.eulerAngles.z, 10f, 20f);
            Assert.InRange(t.localScale.x, 2f, 3f);
        }
        Assert.Equal(new[] { "石头(Clone)", "石头(Clone)", "石头(Clone)", "草(Clone)", "草(Clone)" }, names);
        NoErrors();
    }

    // The arena: radius 30, chests of weight 1 and 3 (and one of weight 0) every 10 s, 100 at a time.
    static void Arena()
    {
        EnemiesScenes.Level(new Vector3(10, 0, 0));
        var 箱 = new List<Transform>();
        foreach (var n in new[] { "木箱", "空箱", "铁箱" }) 箱.Add(EnemiesScenes.Prefab(n, go => go.SetActive(false)));
        EngineHost.Build(() =>
        {
            var 范围 = new GameObject("限制活动范围").AddComponent<限制活动范围>();
            范围.玩家范围限制 = 30;
            Set(new GameObject("箱子刷新").AddComponent<箱子刷新>(), "范围", 范围, "刷新数量", 100, "宝箱刷新", new[]
            {
                new 宝箱刷新参数 { 刷新概率 = 1, 宝箱 = 箱[0] }, new 宝箱刷新参数 { 宝箱 = 箱[1] },
                new 宝箱刷新参数 { 刷新概率 = 3, 宝箱 = 箱[2] },
            });
        });
    }

    // J20: no chest before 10 s; 100 at 10 s and 100 more at 20 s, under 宝箱组, shown, on the arena's edge, none of
    // weight 0 and about 3 in 4 of weight 3.
    [Fact]
    public void E5_TheArenaDropsWeightedChestsOnItsEdgeEvery10s()
    {
        Arena();
        Frames(60 * 10 - 5);
        var 组 = GameObject.Find("宝箱组").transform;
        Assert.Equal(0, 组.childCount);
        Frames(10);
        Assert.Equal(100, 组.childCount);
        Frames(60 * 10);
        Assert.Equal(200, 组.childCount);
        int 铁箱 = 0;
        foreach (Transform t in 组)
        {
            Assert.True(t.gameObject.activeSelf);
            Assert.NotEqual("空箱(Clone)", t.name);
            if (t.name == "铁箱(Clone)") 铁箱++;
            Assert.Equal(30f, t.position.magnitude, 3);
        }
        Assert.InRange(铁箱, 120, 180);
        NoErrors();
    }

    // Activity limit: inside the circle the player stays; beyond it the player is pulled back onto the edge.
    [Fact]
    public void E5_TheActivityLimitPullsThePlayerBackOntoTheCircle()
    {
        Arena();
        Frames(2);
        Assert.Equal(new Vector3(10, 0, 0), EnemiesScenes.Player.position);
        EnemiesScenes.Player.position = new Vector3(-60, 80, 0);
        Frames(1);
        Assert.Equal(-18f, EnemiesScenes.Player.position.x, 3);
        Assert.Equal(24f, EnemiesScenes.Player.position.y, 3);
        NoErrors();
    }
}
