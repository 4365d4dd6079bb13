using UnityEngine;
using Xunit;

public class EnemiesWormTests : EngineTest
{
    // E2: a devourer worm (head and two segments under one parent) closes on the player, its segments follow the one
    // in front, and when the head dies the next segment takes over as the head.
    [Fact]
    public void E2_TheWormHeadsForThePlayerAndItsSegmentsFollow()
    {
        EnemiesScenes.Level();
        var 头 = new Sprite();
        var worm = new GameObject("吞噬者").transform;
        var parts = Worm(worm, 头);
        Frames(2);
        Assert.Same(头, parts[0].transform.Find("sprite").GetComponent<SpriteRenderer>().sprite);
        Assert.Null(parts[1].transform.Find("sprite").GetComponent<SpriteRenderer>().sprite);

        float nearest = 10, gap = 0;
        for (int f = 0; f < 120; f++)
        {
            Frames(1);
            nearest = System.Math.Min(nearest, parts[0].transform.position.magnitude);
            for (int i = 1; i < 3; i++)
                gap = System.Math.Max(gap, Vector3.Distance(parts[i].transform.position, parts[i - 1].transform.position));
        }
        Assert.True(nearest < 2, "head came no nearer than " + nearest);
        Assert.True(gap < 1, "a segment fell " + gap + " behind");

        EnemiesScenes.Bullet(parts[0].transform.position, Vector3.right, 10);
        Frames(4);
        Assert.True(parts[0] == null);
        Assert.Same(头, parts[1].transform.Find("sprite").GetComponent<SpriteRenderer>().sprite);
        Assert.NotNull(parts[1].GetComponent<生物图标显示>());
        Assert.Equal(2, worm.childCount);
    }

    // E1: the worm's parts are shot one by one; only when the last one dies does the worm (its parent, moved to where
    // that part died) get 敌人死亡: its 敌人死亡后 makes its reward there, and the boss icon is gone with the last head.
    [Fact]
    public void E1_TheLastPartKilledPassesTheWormsDeathToItsParent()
    {
        EnemiesScenes.Level();
        var 奖励 = EnemiesScenes.Prefab("奖励");
        Transform worm = null;
        EngineHost.Build(() =>
        {
            worm = new GameObject("吞噬者").transform;
            EngineHost.SetField(worm.gameObject.AddComponent<敌人死亡后>(), "实例化物体", new[] { new 实例化物体方式 { 物体 = 奖励 } });
        });
        var parts = Worm(worm, new Sprite());
        var icons = GameObject.Find("Canvas").transform.Find("UI/状态显示/生物图标显示");
        // Segments 2 apart, so that a shot hits one part only.
        foreach (var part in parts) EngineHost.SetField(part.GetComponent<敌人AI_吞噬者>(), "保持距离", 2f);
        Frames(60);
        Assert.Equal(1, icons.childCount);
        int left = 3;
        foreach (int i in new[] { 2, 0, 1 })
        {
            Assert.True(null == GameObject.Find("奖励(Clone)"), "made before part " + i);
            var at = parts[i].transform.position;
            // The launcher rides on the part, so its shot starts inside it wherever it has moved.
            EnemiesScenes.Bullet(at, Vector3.right, 30, on: parts[i].transform);
            Frames(4);
            Assert.True(parts[i] == null, "part " + i + " lives");
            Assert.Equal(--left, worm.childCount);
            if (left == 0) Assert.True(Vector3.Distance(at, worm.position) < 1, "worm at " + worm.position);
        }
        var made = GameObject.Find("奖励(Clone)");
        Assert.NotNull(made);
        Assert.Equal(worm.position, made.transform.position);
        Assert.Equal(0, icons.childCount);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }

    // A head and two segments under `worm`, in a line below (10, 0); each follows the one before it.
    static GameObject[] Worm(Transform worm, Sprite 头)
    {
        Transform 上级 = null;
        var parts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            parts[i] = EnemiesScenes.Enemy("部位" + i, new Vector3(10, -0.6f * i, 0), i == 0 ? 10 : 30, e =>
            {
                e.transform.SetParent(worm);
                var sprite = new GameObject("sprite");
                sprite.AddComponent<SpriteRenderer>();
                sprite.transform.SetParent(e.transform);
                var ai = e.AddComponent<敌人AI_吞噬者>();
                EngineHost.SetField(ai, "上级", 上级);
                EngineHost.SetField(ai, "头", 头);
                ai.加速度 = 360;
                if (上级 == null) EngineHost.SetField(ai, "部位", 敌人AI_吞噬者.部位类型.头部);
            });
            上级 = parts[i].transform;
        }
        return parts;
    }
}
