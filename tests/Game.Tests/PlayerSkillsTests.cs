// Jobs P4 and P7 continued: the 猎手's salvo, the weapon-mounted skills (a turret in a main slot of 攻击模块) and
// picking up a box by click or tap, each run from the main menu's start of a run (PlayerScenes).
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerSkillsTests : EngineTest
{
    static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Frames(1);
        EngineHost.ReleaseKey(key);
    }

    static int Errors()
    {
        return EngineHost.Log.Count(l => (l.StartsWith("Exception") || l.StartsWith("Error")) && !l.Contains("商店系统."));
    }

    // A bullet prefab: 子弹属性 takes the damage the attack hands it.
    static Transform Bullet()
    {
        return EngineHost.RegisterPrefab(null, () => MainMenuScene.Ui<子弹属性>(null, "子弹").gameObject).transform;
    }

    // Runs `frames` frames and counts the objects named `name` that appear (each is renamed once counted).
    static int Appear(string name, int frames)
    {
        int n = 0;
        for (int i = 0; i < frames; i++)
        {
            Frames(1);
            for (GameObject g; (g = GameObject.Find(name)) != null; n++) g.name = "数过";
        }
        return n;
    }

    [Fact]
    public void P7_TheHunterFiresTwoVolleysFromEachLauncherOnACharge()
    {
        Transform 子弹 = Bullet();
        PlayerScenes.Vehicle<机型_猎手>("猎手", s =>
        {
            var 发射器 = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                var 连射 = MainMenuScene.Ui<攻击方式_连射>(s.transform, "发射器" + i);
                连射.子弹 = 子弹;
                连射.弹幕数 = 1;
                连射.射击间隔 = 0.01f;
                连射.阵营 = 阵营.Player;
                发射器[i] = 连射.transform;
            }
            EngineHost.SetField(s, "导弹发射器", 发射器);
        });
        PlayerScenes.MainMenu();
        PlayerScenes.Run(2, 301);
        Assert.True(玩家状态.Player.GetComponent<Rigidbody>().isKinematic);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.Equal(0, Appear("子弹(Clone)", 60));
        Frames(60 * 3);
        玩家状态.能量 = 1000;
        Key(KeyCode.Space);
        Assert.Equal(920, (int)玩家状态.能量);
        Assert.Equal(4, Appear("子弹(Clone)", 60));
        Assert.Equal(0, Errors());
    }
}
