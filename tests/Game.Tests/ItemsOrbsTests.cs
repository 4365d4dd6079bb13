using UnityEngine;
using Xunit;

public class ItemsOrbsTests : EngineTest
{
    // An orb prefab (a body the item flings) of class T.
    static Transform Orb<T>(string name) where T : Component
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var o = new GameObject(name);
            o.AddComponent<Rigidbody>();
            o.AddComponent<T>();
            return o;
        }).transform;
    }

    // I6 orbs: the player picks up 血包 (10216) and 能量包 (10217) from dropped boxes; a bullet kills an enemy,
    // the kill event spawns one orb of each at the death point, they home in and heal / give energy 10 + 1 each.
    [Fact]
    public void I6_AKillSpawnsOrbsThatFlyToThePlayerAndHealOrGiveEnergy()
    {
        EngineHost.SeedRandom(1); // the orbs' random push: picked up between two of the ship's own refills
        ItemsScenes.Run(new[] { 0.5f, 0.3f, 0.1f, 0.1f, 0f }, ItemsTests.Drop(10216, 10217));
        Transform 血包 = Orb<血包>("血包"), 能量包 = Orb<能量包>("能量包");
        // The items' prefabs (their slot) carry their own class and orb.
        foreach (var p in new[] { new { id = 10216, t = typeof(道具_血包), f = "血包", orb = 血包 },
                                  new { id = 10217, t = typeof(道具_能量包), f = "能量包", orb = 能量包 } })
        {
            var e = p;
            EngineHost.RegisterPrefab(字典.道具[e.id].地址, () =>
            {
                var item = MainMenuScene.Row(null, 字典.道具[e.id].Name, true, "道具", "数量");
                item.transform.Find("道具").gameObject.AddComponent<UnityEngine.UI.Image>();
                EngineHost.SetField(item.AddComponent(e.t), e.f, e.orb);
                return item;
            });
        }
        Frames(240);
        Assert.Equal(1, (int)玩家状态.玩家道具[10216]);
        Assert.Equal(1, (int)玩家状态.玩家道具[10217]);

        玩家状态.生命 = 100;
        玩家状态.能量 = 50;
        Vector3 at = 玩家状态.Player.position + new Vector3(5, 0, 0);
        var enemy = EnemiesScenes.Enemy("敌人", at, 10);
        Frames(2);
        EnemiesScenes.Bullet(at - new Vector3(1, 0, 0), Vector3.right, 10);
        // The orbs are out a few frames after the kill; the health orb closes faster.
        Frames(5);
        Assert.True(enemy == null);
        Assert.NotNull(GameObject.Find("能量包(Clone)"));
        // The energy orb: the frame it is picked up gives 11 (the ship's own refill runs beside it).
        int 前 = 0;
        for (int i = 0; i < 600 && GameObject.Find("能量包(Clone)") != null; i++) { 前 = 玩家状态.能量; Frames(1); }
        Assert.Null(GameObject.Find("能量包(Clone)"));
        Assert.Equal(前 + 11, (int)玩家状态.能量);
        Assert.Null(GameObject.Find("血包(Clone)"));
        Assert.Equal(100 + (int)(玩家状态.生命回复率 * 11), (int)玩家状态.生命);
        Assert.Equal(0, EngineHost.ErrorCount);
    }
}
