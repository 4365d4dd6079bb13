/*
 * Event payloads that the 触发事件.执行事件 overloads hand to registered items; the payload's class
 * chooses which overload runs. They carry a damage parameter, a target, an item ID, a buff
 * transform or an amount. Each class with a 坐标 field reads it from the given Transform inside its
 * constructor.
 */
using UnityEngine;
public class 事件基础类 {
}

public class 事件_攻击类:事件基础类 {
    public 伤害参数类 伤害参数;
    public 事件_攻击类(伤害参数类 伤害参数) {
        this.伤害参数 = 伤害参数;
    }
}

public class 事件_拾取道具类 :事件基础类{
    public int 道具ID;
    public 事件_拾取道具类(int 道具ID) {
        this.道具ID = 道具ID;
    }
}
public class 事件_敌人死亡类 :事件基础类{
    public Transform 目标;
    public Vector3 坐标;

    public 伤害参数类 伤害参数;
    public 事件_敌人死亡类(Transform 目标 ,伤害参数类 参数) {
        this.目标 = 目标;
        // The position is copied at construction, so it survives the enemy's later destruction.
        // 目标 must not be null.
        坐标 = 目标.position;
        this.伤害参数 = 参数;
    }
}

public class 事件_发起攻击类:事件基础类{
    public Transform 目标;
    public Vector3 坐标;
    public 伤害参数类 参数;
    public 事件_发起攻击类(Transform 目标, 伤害参数类 参数) {
        this.目标 = 目标;
        坐标 = 目标.position;
        this.参数 = 参数;
    }
}

public class 事件_攻击判定成功类 {
    public Transform 判定目标;
    public Vector3 坐标;
    public 伤害参数类 参数;

    public 事件_攻击判定成功类(Transform 判定目标,伤害参数类 参数) {
        this.判定目标 = 判定目标;
        坐标 = 判定目标.position;
        this.参数 = 参数;
    }
}

public class 事件_受伤类 {
    public 伤害参数类 参数;
    public 事件_受伤类(伤害参数类 参数) {
        this.参数 = 参数;
    }
}

/// <summary>
/// Carries no data; only its type tells it apart during dispatch.
/// </summary>
public class 事件_破盾类 {
}

public class 事件_buff_火种 {
    public Transform 目标;
    public Transform buff;

    public 事件_buff_火种(Transform 目标,Transform buff) {
        this.目标 = 目标;
        this.buff = buff;
    }
}

public class 事件_生命回复 {
    public int 回复量 { get; set; }

    public 事件_生命回复(int 回复量) {
        this.回复量 = 回复量;
    }
}
