using System;
using UnityEngine;
using UnityEngine.UI;

// What a level holds for the weapon jobs: the objects a scene or prefab would carry, with the project's scripts.
public static class WeaponsScenes
{
    // The level's shared objects: dictionary, creature list, network module, camera, the canvas paths the scripts
    // find, the damage-number and slot-marker prefabs. Static state the jobs read is set here.
    public static void World()
    {
        游戏设置.伤害显示 = true;
        EngineHost.SeedRandom(7);
        加载机型.加载机型ID = 1;
        游戏设置.游戏模式 = 游戏模式.冒险模式;
        字典.武器槽图标数据.Clear();
        EngineHost.RegisterPrefab("UI/伤害显示", () =>
        {
            var go = new GameObject("伤害显示");
            EngineHost.SetField(go.AddComponent<伤害显示>(), "t", go.AddComponent<Text>());
            return go;
        });
        EngineHost.RegisterPrefab("UI/武器槽显示", () =>
        {
            var go = new GameObject("武器槽显示");
            var ui = go.AddComponent<武器槽UI显示>();
            Child(go, "武器图标").AddComponent<Image>();
            EngineHost.SetField(ui, "攻击方向", Child(go, "攻击方向").transform);
            return go;
        });
        EngineHost.Build(() =>
        {
            new GameObject("字典").AddComponent<字典>();
            new GameObject("选择机型皮肤").AddComponent<选择机型皮肤>();
            new GameObject("生物列表").AddComponent<生物列表>();
            new GameObject("物品缓存").AddComponent<物品缓存>();
            new GameObject("多人游戏").AddComponent(typeof(玩家状态).Assembly.GetType("客户端.多人游戏控制模块"));
            new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            var ui = Child(new GameObject("Canvas"), "UI");
            Child(Child(ui, "状态显示"), "伤害显示");
            var 界面 = Child(ui, "界面");
            Child(界面, "已装载炮台名称");
            Child(界面, "武器槽显示");
        });
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // The player's vehicle (玩家状态 on a Player-tagged body) with main weapon slots holding the given turrets.
    public static Transform Player(Vector3 pos, params int[] turretIds)
    {
        Transform player = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("Player");
            go.tag = "Player";
            go.transform.position = pos;
            go.AddComponent<BoxCollider>();
            go.AddComponent<Rigidbody>();
            go.AddComponent<玩家状态>();
            foreach (int id in turretIds) Slot(go, 武器槽类型.主武器, id);
            player = go.transform;
        });
        return player;
    }

    // A weapon slot two levels under its vehicle (as 武器槽 expects), aiming at enemies, starting with turret `id`.
    public static 武器槽 Slot(GameObject vehicle, 武器槽类型 type, int id)
    {
        var 名称显示 = EngineHost.RegisterPrefab(null, () =>
        {
            var go = new GameObject("名称显示样式");
            Child(go, "名称显示").AddComponent<Text>();
            Child(Child(go, "芯片"), "芯片图标").AddComponent<Image>();
            return go;
        });
        var mounts = vehicle.transform.Find("武器槽组") ? vehicle.transform.Find("武器槽组").gameObject : Child(vehicle, "武器槽组");
        var slot = Child(mounts, "武器槽");
        var s = slot.AddComponent<武器槽>();
        s.类型 = type;
        s.初始炮台ID = id;
        s.部位 = 配件部位.攻击A;
        EngineHost.SetField(s, "名称显示样式", 名称显示.transform);
        var aim = slot.AddComponent<自动寻敌>();
        aim.寻敌Tag = new[] { 寻敌标签.敌人 };
        EngineHost.SetField(aim, "转向", 自动寻敌.转向类型.固定旋转);
        EngineHost.SetField(aim, "固定旋转速度", 3600f);
        return s;
    }

    // An enemy the creature list registers (tag 敌人), with a collider and a body that can be pushed.
    public static 敌人属性 Enemy(Vector3 pos, int hp = 100, string tag = "敌人", Action<GameObject> extra = null)
    {
        敌人属性 enemy = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("敌人");
            go.tag = tag;
            go.transform.position = pos;
            go.AddComponent<BoxCollider>();
            go.AddComponent<Rigidbody>();
            enemy = go.AddComponent<敌人属性>();
            enemy.最大生命 = hp;
            if (extra != null) extra(go);
        });
        return enemy;
    }

    // A straight bullet prefab (子弹飞行 with a trigger sphere), as a turret's 子弹 field holds it.
    // `extra` adds the bullet's other scripts (slow, stun ...).
    public static Transform Bullet(float speed = 10, float push = 0, Action<GameObject> extra = null)
    {
        return Bullet<子弹飞行>(b => { EngineHost.SetField(b, "速度", speed); EngineHost.SetField(b, "击中推力", push); }, extra);
    }

    public static Transform Bullet<T>(Action<T> setup, Action<GameObject> extra = null) where T : 子弹飞行基础
    {
        return EngineHost.RegisterPrefab(null, () =>
        {
            var go = new GameObject("子弹");
            var c = go.AddComponent<SphereCollider>();
            c.isTrigger = true;
            c.radius = 0.2f;
            setup(go.AddComponent<T>());
            if (extra != null) extra(go);
            return go;
        }).transform;
    }

    // An enemy tank (敌人AI_坦克) that fires `bullet` at the player within `range`, moving at `speed`.
    public static 敌人属性 Tank(Vector3 pos, Transform bullet, float range = 6, float speed = 0)
    {
        var enemy = Enemy(pos, 1000, "敌人", go =>
        {
            var ai = go.AddComponent<敌人AI_坦克>();
            EngineHost.SetField(ai, "子弹", bullet);
            EngineHost.SetField(ai, "攻击间隔", 1f);
            EngineHost.SetField(ai, "攻击距离", range);
            EngineHost.SetField(ai, "移动速度", speed);
        });
        return enemy;
    }

    // A drone prefab (无人机) that fires a straight bullet.
    public static Transform Drone()
    {
        var bullet = Bullet();
        return EngineHost.RegisterPrefab(null, () =>
        {
            var go = new GameObject("无人机");
            go.AddComponent<无人机>().子弹 = bullet;
            return go;
        }).transform;
    }

    // A turret prefab under the path the dictionary gives item `id`: a T with its fields set by `setup`.
    public static void Turret<T>(int id, Action<T> setup = null) where T : 炮台基础
    {
        EngineHost.RegisterPrefab(字典.道具[id].地址, () =>
        {
            var go = new GameObject("炮台");
            var t = go.AddComponent<T>();
            if (setup != null) setup(t);
            return go;
        });
    }

    // The weapon list panel (武器列表) with its template row, counters and drop window.
    public static 武器列表 WeaponList()
    {
        武器列表 list = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("武器列表");
            go.AddComponent<Animator>();
            list = go.AddComponent<武器列表>();
            var rows = Child(go, "内容列表");
            var row = Child(rows, "行");
            Child(row, "图标").AddComponent<Image>();
            foreach (var n in new[] { "名称", "描述", "数量", "材料" }) Child(row, n).AddComponent<Text>();
            EngineHost.SetField(list, "内容列表", rows.transform);
            EngineHost.SetField(list, "丢弃窗口", Child(go, "丢弃窗口").transform);
            foreach (var n in new[] { "武器数量", "升级数量", "道具数量" }) EngineHost.SetField(list, n, Child(go, n).AddComponent<Text>());
        });
        return list;
    }

    // What a click on a Button wired to `action` does.
    public static void Click(Component on, UnityEngine.Events.UnityAction action)
    {
        var b = on.GetComponent<Button>() ?? on.gameObject.AddComponent<Button>();
        b.onClick.RemoveAllListeners();
        b.onClick.AddListener(action);
        b.onClick.Invoke();
    }
}
