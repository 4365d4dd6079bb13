// Jobs M2-M4 and M9, the parts MenusTests leaves: the other modes' scenes (with the game window's objects), the
// volume sliders (saved, read back at the next launch, followed by the sounds of each kind), a panel's own key
// closing it and the death screen over an open panel.
using System;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusMoreTests : EngineTest
{
    /// <summary>
    /// Only modes 2 and 6 are left to MenusTests, so this test covers the rest; for a button index
    /// i the expected scene is 模式场景[i - 1], so 1, 3, 4 and 5 must load 冒险模式, 防御模式, 测试模式 and 无尽梦魇.
    /// </summary>
    [Fact]
    public void M2_M9_EachModeLoadsItsSceneWithTheWindowsObjects_AndTheSettingsMenuGoesBack()
    {
        MenusScenes.MainMenu(window: true, run: true);
        foreach (int i in new[] { 1, 3, 4, 5 })
        {
            MainMenuScene.模式按钮[i].onClick.Invoke();
            MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
            Frames(2);
            Assert.Equal(MenusScenes.模式场景[i - 1], EngineHost.ActiveSceneName);
            // 关闭物体 is the one object MenusScenes gives 游戏窗口控制 as its 主菜单关闭物体, so it must be active
            // in a mode scene and inactive again once the menu (build index 1) is back.
            Assert.True(MenusScenes.关闭物体.activeSelf);
            // Going back through the settings menu's button makes each round start again from the
            // main menu, so every mode is started the same way.
            MenusScenes.Click("设置_返回菜单");
            Frames(2);
            Assert.Equal(1, EngineHost.ActiveSceneIndex);
            Assert.False(MenusScenes.关闭物体.activeSelf);
        }
        Assert.Equal(0, EngineHost.ErrorCount);
    }

    /// <summary>
    /// Builds a 播放音效 whose private 播放类型 is the given number as its nested enum, with no clips, and
    /// returns the AudioSource whose volume the test then reads.
    /// </summary>
    static AudioSource Sound(int kind)
    {
        var s = new GameObject("音" + kind).AddComponent<播放音效>();
        s.音效组 = new AudioClip[0];
        // The enum is a non-public nested type, so it is looked up by reflection and the number is
        // turned into it with Enum.ToObject.
        Type type = typeof(播放音效).GetNestedType("音效类型", BindingFlags.NonPublic);
        EngineHost.SetField(s, "播放类型", Enum.ToObject(type, kind));
        return s.gameObject.AddComponent<AudioSource>();
    }

    [Fact]
    public void M3_TheEffectSliderIsSavedAndReadBack_AndEachSoundFollowsItsSlider()
    {
        MenusScenes.MainMenu(window: true);
        AudioSource 音效 = null, 音乐 = null;
        EngineHost.Build(() => { 音效 = Sound(0); 音乐 = Sound(1); });
        Frames(1);
        Assert.Equal(1f, MenusScenes.音乐.value);
        // MainMenu sets the main volume to 0.6, so the expected volumes are 0.6 × 0.25 = 0.15 and
        // 0.6 × 0.5 = 0.3, checked only after 40 frames.
        MenusScenes.音效.value = 0.25f;
        MenusScenes.音乐.value = 0.5f;
        Assert.Equal("50%", MenusScenes.音乐.transform.parent.Find("进度显示/Text").GetComponent<Text>().text);
        Assert.Equal(0.5, (double)JsonMapper.ToObject(File.ReadAllText(Path.Combine(DataDir, "Config", "config")))["音乐音量"], 3);
        Frames(40);
        Assert.Equal(0.15f, 音效.volume, 3);
        Assert.Equal(0.3f, 音乐.volume, 3);

        // MainMenu resets both volumes to 1, so reading 0.25 and 0.5 after the restart can only
        // come from the saved config.
        EngineHost.Quit();
        EngineHost.Reset();
        MenusScenes.MainMenu(window: true);
        Frames(1);
        Assert.Equal(0.25f, 游戏设置.音效音量, 3);
        Assert.Equal(0.25f, MenusScenes.音效.value, 3);
        Assert.Equal(0.5f, 游戏设置.音乐音量, 3);
        Assert.Equal(0.5f, MenusScenes.音乐.value, 3);
    }

    [Fact]
    public void M4_APanelsKeyClosesIt_AndDeathClosesAnOpenPanel()
    {
        MenusScenes.MainMenu(window: true, run: true);
        MainMenuScene.模式按钮[2].onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        Frames(2);
        // The first Tab opens the content panel, the second closes it with its own key, and Esc
        // then opens the menu panel.
        foreach (var key in new[] { KeyCode.Tab, KeyCode.Tab, KeyCode.Escape })
        {
            EngineHost.PressKey(key);
            Frames(1);
            EngineHost.ReleaseKey(key);
        }
        Assert.False(MenusScenes.内容.GetBool("是否打开"));
        Assert.True(MenusScenes.UI.菜单界面.GetBool("是否打开"));

        // Opening the death screen must close the open menu panel and leave the game paused.
        UI管理.打开死亡界面(MenusScenes.死亡);
        Frames(1);
        Assert.False(MenusScenes.UI.菜单界面.GetBool("是否打开"));
        Assert.True(MenusScenes.死亡.GetBool("是否打开"));
        Assert.Equal(0f, Time.timeScale);
    }
}
