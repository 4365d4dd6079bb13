// What the enemy tests build as the engine would: a level with its camera, the player, the targeting registry, the
// canvas the creature icons join, the drop container, and enemies, bullets and item boxes as prefabs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class EnemiesScenes
{
    public static Transform Player, 掉落物;

    // A level around the player at `at`; damage numbers off; fresh registries (a new process).
    public static void Level(Vector3 at = default(Vector3))
    {
        游戏设置.伤害显示 = false;
        游戏设置.游戏模式 = 游戏模式.冒险模式;
        生物列表.脚本 = null;
        生物登记表.初始化();
        触发事件.初始化();
        敌人死亡后.积分池 = new Dictionary<string, int>();
        EngineHost.RegisterPrefab("UI/生物图标显示", () =>
        {
            var icon = new GameObject("生物图标显示");
            MainMenuScene.Ui<Image>(icon.transform, "血量");
            MainMenuScene.Ui<Image>(MainMenuScene.Row(icon.transform, "遮罩", true).transform, "图标");
            return icon;
        });
        EngineHost.Build(() =>
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
            cam.transform.position = new Vector3(at.x, at.y, -10);
            var canvas = new GameObject("Canvas").transform;
            MainMenuScene.Row(MainMenuScene.Row(MainMenuScene.Row(canvas, "UI", true).transform, "状态显示", true).transform,
                "生物图标显示", true);
            var 画面 = MainMenuScene.Row(canvas, "画面", true);
            画面.AddComponent<RectTransform>();
            画面.AddComponent<自适应分辨率>();
            new GameObject("生物列表").AddComponent<生物列表>();
            new GameObject("敌人组");
            掉落物 = new GameObject("掉落物").transform;
            var p = new GameObject("玩家") { tag = "Player" };
            p.transform.position = at;
            p.AddComponent<SphereCollider>().radius = 1;
            p.AddComponent<Rigidbody>();
            p.AddComponent(typeof(玩家状态).Assembly.GetType("客户端.多人游戏控制模块"));
            玩家状态.Player = Player = p.transform;
        });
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

    // A player-side straight bullet of `伤害` fired at `at` along `up`.
    public static 子弹飞行 Bullet(Vector3 at, Vector3 up, int 伤害, 阵营 side = 阵营.Player)
    {
        子弹飞行 b = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("子弹");
            go.transform.position = at;
            go.transform.rotation = Quaternion.FromToRotation(Vector3.up, up);
            go.AddComponent<SphereCollider>().radius = 0.2f;
            b = go.AddComponent<子弹飞行>();
        });
        b.设置子弹伤害(new 伤害参数类(伤害, 伤害参数类型.普通, null, Player, null, side));
        return b;
    }

    // The item box prefab (物体/道具箱) and item `id` in the dictionary and in the lowest drop pool.
    public static void ItemBox(int id)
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
        字典.道具 = new Dictionary<int, 配件类> { { id, new 配件类(id, "零件", "", "图片", 100, 道具种类.炮台) } };
        商店系统.道具等级划分 = new 道具等级划分[0];
        物品池.池 = new Dictionary<物品池类型, List<int>> { { 物品池类型.最低级, new List<int> { id } } };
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
