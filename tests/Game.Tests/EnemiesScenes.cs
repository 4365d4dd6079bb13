// What the enemy tests build as the engine would: a 冒险模式 run started from the main menu (MenusScenes), whose scene
// holds the canvas the creature icons join, the drop container, the item pools and 敌人组; enemies, bullets (fired by
// a launcher) and item boxes as prefabs.
using UnityEngine;
using UnityEngine.UI;

static class EnemiesScenes
{
    public static Transform Player, 掉落物;

    // The menu's 冒险模式 started as a player starts it (开始游戏 resets the registries and the score pool), damage
    // numbers off; the player root (加载机型, vehicle 1 with a 2 × 2 body) then stands at `at`.
    public static void Level(Vector3 at = default(Vector3))
    {
        MenusScenes.Vehicle("战车", 2);
        MenusScenes.MainMenu(window: true, run: true);
        游戏设置.伤害显示 = false;
        EngineHost.RegisterPrefab("UI/生物图标显示", () =>
        {
            var icon = new GameObject("生物图标显示");
            MainMenuScene.Ui<Image>(icon.transform, "血量");
            MainMenuScene.Ui<Image>(MainMenuScene.Row(icon.transform, "遮罩", true).transform, "图标");
            return icon;
        });
        EngineHost.RegisterScene(2, "冒险模式", () =>
        {
            var canvas = new GameObject("Canvas").transform;
            MainMenuScene.Row(MainMenuScene.Row(MainMenuScene.Row(canvas, "UI", true).transform, "状态显示", true).transform,
                "生物图标显示", true);
            var 画面 = MainMenuScene.Row(canvas, "画面", true);
            画面.AddComponent<RectTransform>();
            画面.AddComponent<自适应分辨率>();
            new GameObject("敌人组");
            new GameObject("物品池").AddComponent<物品池>();
            掉落物 = new GameObject("掉落物").transform;
        });
        // The player picks the mode a while later, once the camera has zoomed out to its view (the level's 自适应分辨率
        // reads it; a little over 2 s).
        EngineHost.RunFrames(128, 1f / 60f);
        MainMenuScene.模式按钮[1].onClick.Invoke();
        MenusScenes.ClickInFrame(MainMenuScene.开始按钮);
        EngineHost.RunFrames(2, 1f / 60f);
        Player = 玩家状态.Player;
        Player.position = at;
    }

    // An enemy with 生命 health and a trigger body; `add` puts more scripts on it before Awake.
    public static GameObject Enemy(string name, Vector3 at, int 生命, System.Action<GameObject> add = null)
    {
        GameObject e = null;
        EngineHost.Build(() =>
        {
            e = new GameObject(name) { tag = "敌人" };
            e.transform.position = at;
            e.AddComponent<SphereCollider>().isTrigger = true;
            e.AddComponent<Rigidbody>();
            e.AddComponent<敌人属性>().最大生命 = 生命;
            if (add != null) add(e);
        });
        return e;
    }

    // A launcher (攻击方式_连射) at `at` facing `up` that fires one straight bullet of `伤害` for `side` on its next frame;
    // riding on `on` if given (a shot at a moving target's centre).
    public static void Bullet(Vector3 at, Vector3 up, int 伤害, 阵营 side = 阵营.Player, Transform on = null)
    {
        var 弹 = EngineHost.RegisterPrefab(null, () =>
        {
            var go = new GameObject("子弹");
            go.AddComponent<SphereCollider>().radius = 0.2f;
            go.AddComponent<子弹飞行>();
            return go;
        }).transform;
        EngineHost.Build(() =>
        {
            var l = new GameObject("发射器").AddComponent<攻击方式_连射>();
            l.transform.position = at;
            l.transform.rotation = Quaternion.FromToRotation(Vector3.up, up);
            if (on) l.transform.SetParent(on);
            l.子弹 = 弹;
            l.弹幕数 = 1;
            l.伤害 = 伤害;
            l.阵营 = side;
            l.持续 = true;
            l.攻击间隔 = 1000;
        });
    }

    // The item box prefab (物体/道具箱) that 物品掉落 drops.
    public static void ItemBox()
    {
        EngineHost.RegisterPrefab("物体/道具箱", () =>
        {
            var box = new GameObject("道具箱");
            box.AddComponent<Rigidbody>();
            box.AddComponent<道具箱>();
            MainMenuScene.Row(box.transform, "sprite", true).AddComponent<SpriteRenderer>();
            MainMenuScene.Row(box.transform, "颜色背景", true).AddComponent<SpriteRenderer>();
            return box;
        });
    }

    // A prefab `name` with a trigger sphere and a rigidbody, and `add`'s scripts.
    public static Transform Prefab(string name, System.Action<GameObject> add = null)
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var go = new GameObject(name);
            go.AddComponent<SphereCollider>().isTrigger = true;
            go.AddComponent<Rigidbody>();
            if (add != null) add(go);
            return go;
        }).transform;
    }

    // A straight enemy shot prefab; not a trigger, as the player's side of a hit is not built here.
    public static Transform Shot(string name)
    {
        return Prefab(name, b => { b.GetComponent<Collider>().isTrigger = false; b.AddComponent<子弹飞行>(); });
    }
}
