using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// W1 chips: an attack mode's 事件 after each burst reaches the turret's slot, which hands it to its chips.
public class WeaponsChipsTests : EngineTest
{
    public WeaponsChipsTests() { WeaponsScenes.World(); }

    // Stands where a chip's listener would be: records the turret events it is given.
    public class Probe : MonoBehaviour
    {
        public List<炮台攻击事件> Got = new List<炮台攻击事件>();
        void 事件(炮台攻击事件 e) { Got.Add(e); }
    }

    [Fact]
    public void AttackModesSendTheirEventToTheSlot()
    {
        var bullet = WeaponsScenes.Bullet();
        WeaponsScenes.Turret<炮台_机枪>(11, t => t.子弹 = bullet);
        WeaponsScenes.Turret<炮台_散射>(21, t => t.子弹 = bullet);
        var player = WeaponsScenes.Player(Vector3.zero, 11, 21);
        var slots = player.GetComponentsInChildren<武器槽>();
        var probes = slots.Select(s => s.gameObject.AddComponent<Probe>()).ToArray();
        WeaponsScenes.Enemy(new Vector3(4, 0, 0), 100000);
        Frames(60 * 4);
        Assert.True(EngineHost.ErrorCount == 0, string.Join("\n", EngineHost.Log.Take(20)));
        for (int i = 0; i < slots.Length; i++)
        {
            Assert.NotEmpty(probes[i].Got);
            Assert.Same(slots[i].当前武器, probes[i].Got[0].炮台);
            Assert.Same(bullet, probes[i].Got[0].子弹);
        }
    }
}
