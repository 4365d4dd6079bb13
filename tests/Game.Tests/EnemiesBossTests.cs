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
        var 组 = new HitCount[5];
        var boss = EnemiesScenes.Enemy("Boss爬行者", new Vector3(0, -14, 0), 1000, e =>
        {
            var ai = e.AddComponent<敌人AI_Boss_爬行者>();
            for (int g = 0; g < 5; g++)
            {
                var parent = new GameObject("发射器组" + (g + 1)).transform;
                parent.SetParent(e.transform, false);
                组[g] = new GameObject("发射器").AddComponent<HitCount>();
                组[g].transform.SetParent(parent, false);
                EngineHost.SetField(ai, "发射器组" + (g + 1) + "_父物体", parent);
            }
        });
        var stops = new List<float>();
        float last = -1;
        for (int i = 0; i < 60 * 40; i++)
        {
            Frames(1);
            float d = Vector3.Distance(boss.transform.position, EnemiesScenes.Player.position);
            // A distance held for a frame is a stop; each new held distance is a new cycle after a move.
            if (d == last && (stops.Count == 0 || stops[stops.Count - 1] != d)) stops.Add(d);
            last = d;
        }
        Assert.True(stops.Count >= 3, "cycles " + stops.Count);
        Assert.True(stops[0] < 5 && stops[0] > 4, "stopped at " + stops[0]);
        for (int k = 1; k < stops.Count; k++) Assert.True(stops[k] < stops[k - 1]);
        int used = 0;
        for (int g = 0; g < 4; g++) if (组[g].n > 0) used++;
        Assert.True(used >= 2, "groups used " + used);
        Assert.Equal(0, 组[4].n);
        Assert.True(0 == EngineHost.ErrorCount, string.Join("\n", EngineHost.Log));
    }
}

// A launcher stand-in that counts the "攻击" messages it receives.
public class HitCount : MonoBehaviour
{
    public int n;

    void 攻击() { n++; }
}
