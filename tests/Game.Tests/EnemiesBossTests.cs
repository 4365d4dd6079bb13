using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemiesBossTests : EngineTest
{
    // E3: the crawler closes in until within 5, stops, fires one of launcher groups 1-4 (5 is never picked) and only
    // moves again when that attack ends; over 40 s it runs several cycles and uses more than one group.
    [Fact]
    public void E3_TheCrawlerClosesInStopsAndCyclesItsLauncherGroups()
    {
        EngineHost.SeedRandom(7);
        EnemiesScenes.Level();
        // Each group's launcher fires its own shot.
        var 用过 = new bool[5];
        var boss = EnemiesScenes.Enemy("Boss爬行者", new Vector3(0, -14, 0), 1000, e =>
        {
            var ai = e.AddComponent<敌人AI_Boss_爬行者>();
            for (int g = 0; g < 5; g++)
            {
                var parent = new GameObject("发射器组" + (g + 1)).transform;
                parent.SetParent(e.transform, false);
                EnemiesTests.Launcher(parent, "发射器", EnemiesScenes.Shot("弹" + g));
                EngineHost.SetField(ai, "发射器组" + (g + 1) + "_父物体", parent);
            }
        });
        var stops = new List<float>();
        float last = -1;
        for (int i = 0; i < 60 * 40; i++)
        {
            Frames(1);
            for (int g = 0; g < 5; g++) 用过[g] |= GameObject.Find("弹" + g + "(Clone)") != null;
            float d = Vector3.Distance(boss.transform.position, EnemiesScenes.Player.position);
            // A distance held for a frame is a stop; each new held distance is a new cycle after a move.
            if (d == last && (stops.Count == 0 || stops[stops.Count - 1] != d)) stops.Add(d);
            last = d;
        }
        Assert.True(stops.Count >= 3, "cycles " + stops.Count);
        Assert.True(stops[0] < 5 && stops[0] > 4, "stopped at " + stops[0]);
        for (int k = 1; k < stops.Count; k++) Assert.True(stops[k] < stops[k - 1]);
        int used = 0;
        for (int g = 0; g < 4; g++) if (用过[g]) used++;
        Assert.True(used >= 2, "groups used " + used);
        Assert.False(用过[4]);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }
    // E3: a crawler whose launcher groups 2-4 are empty rolls again at once when it picks one of them, and never moves
    // while group 1 runs its spin (from 0.4 s before its first shot to 1.6 s after its last).
    [Fact]
    public void E3_TheCrawlerPassesOverAnEmptyGroupWithoutAnAttackRunningOn()
    {
        EngineHost.SeedRandom(7);
        EnemiesScenes.Level();
        var boss = EnemiesScenes.Enemy("Boss爬行者", new Vector3(0, -14, 0), 1000, e =>
        {
            var ai = e.AddComponent<敌人AI_Boss_爬行者>();
            for (int g = 0; g < 5; g++)
            {
                var parent = new GameObject("发射器组" + (g + 1)).transform;
                parent.SetParent(e.transform, false);
                if (g == 0) EnemiesTests.Launcher(parent, "发射器", EnemiesScenes.Shot("弹"));
                EngineHost.SetField(ai, "发射器组" + (g + 1) + "_父物体", parent);
            }
        });
        var 动 = new List<int>();
        var 射 = new List<int>();
        var last = boss.transform.position;
        for (int i = 0; i < 60 * 40; i++)
        {
            Frames(1);
            if (boss.transform.position != last) 动.Add(i);
            last = boss.transform.position;
            for (var 弹 = GameObject.Find("弹(Clone)"); 弹 != null; 弹 = GameObject.Find("弹(Clone)")) { 弹.name = "已发"; 射.Add(i); }
        }
        Assert.True(射.Count > 50, "shots " + 射.Count);
        foreach (int s in 射) Assert.DoesNotContain(动, m => m > s - 25 && m < s + 100);
    }
    // E3: the reaper ship keeps about 10 from the player while circling it (half a turn in 70 s); its shield ring is made at once under it,
    // heads for the player when its follow target swaps (33-50 s), and is remade at 100 s (the old one gets "结束 " and goes
    // 0.3 s later); the plane launcher wakes at 10 s and the rotating barrage fires its slots between 30 and 60 s.
    [Fact]
    public void E3_TheReaperShipCirclesAndRunsItsShieldAndBarrage()
    {
        EngineHost.SeedRandom(3);
        EnemiesScenes.Level();
        var 环 = EngineHost.RegisterPrefab(null, () =>
        {
            var r = new GameObject("防护圈");
            r.AddComponent<Animator>();
            return r;
        }).transform;
        GameObject 小飞机 = null;
        // Each barrage slot's launcher fires its own shot; the shots are counted as they come out.
        var 槽 = new GameObject[2];
        var 发 = new int[2];
        var boss = EnemiesScenes.Enemy("Boss死神飞船", new Vector3(0, -14, 0), 1000, e =>
        {
            var ai = e.AddComponent<敌人AI_Boss_死神飞船>();
            小飞机 = new GameObject("小飞机发射器");
            小飞机.transform.SetParent(e.transform, false);
            小飞机.SetActive(false);
            for (int k = 0; k < 2; k++)
            {
                槽[k] = EnemiesTests.Launcher(e.transform, "旋转发射槽", EnemiesScenes.Shot("槽弹" + k)).gameObject;
            }
            EngineHost.SetField(ai, "防护圈参照", 环);
            EngineHost.SetField(ai, "小飞机发射器", 小飞机);
            EngineHost.SetField(ai, "旋转发射槽", 槽);
        });
        Transform first = null, ring = null;
        float 换 = -1, 醒 = -1, 射 = -1, 近 = 99, minD = 99, maxD = 0;
        var start = boss.transform.position - EnemiesScenes.Player.position;
        float turn = 0;
        var prev = start;
        for (int i = 1; i <= 60 * 101; i++)
        {
            Frames(1);
            float t = i / 60f;
            for (int k = 0; k < 2; k++)
            {
                var 弹 = GameObject.Find("槽弹" + k + "(Clone)");
                if (弹 != null) { 弹.name = "已发"; 发[k]++; }
            }
            ring = boss.transform.Find("防护圈(Clone)");
            if ((object)first == null) first = ring;
            if (换 < 0 && first != null && first.GetComponent<Animator>().GetBool("结束 ")) 换 = t;
            if (醒 < 0 && 小飞机.activeSelf) 醒 = t;
            if (射 < 0 && 发[0] > 0) 射 = t;
            if (ring != null) 近 = Mathf.Min(近, Vector3.Distance(ring.position, EnemiesScenes.Player.position));
            var rel = boss.transform.position - EnemiesScenes.Player.position;
            turn += (float)System.Math.Abs(System.Math.Atan2(prev.x * rel.y - prev.y * rel.x, prev.x * rel.x + prev.y * rel.y)) * Mathf.Rad2Deg;
            prev = rel;
            if (t > 10) { minD = Mathf.Min(minD, rel.magnitude); maxD = System.Math.Max(maxD, rel.magnitude); }
        }
        Assert.True(minD > 8 && maxD < 12, "distance " + minD + ".." + maxD);
        Assert.True(turn > 180, "turned " + turn);
        Assert.NotNull(first);
        Assert.True(近 < 1, "ring to player " + 近);
        Assert.True(换 > 100 && 换 < 100.1f, "ring ends at " + 换);
        Assert.True(first == null && ring != null && ring.parent == boss.transform && ring.gameObject.activeSelf);
        Assert.True(醒 >= 10 && 醒 < 10.1f, "launcher at " + 醒);
        Assert.True(射 >= 30 && 射 <= 60, "barrage at " + 射);
        Assert.True(发[1] > 0 && 发[0] == 发[1]);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }
}
