using Protocol.Dto;
using UnityEngine;

/// <summary>
/// Force bullet: a Rigidbody launched once along its up axis at 推力 and then left to physics. The owner
/// of a networked one sends the launch to the other players (501), who launch their copy the same way.
/// </summary>
public class 子弹飞行_推力 : 子弹飞行基础
{
    [SerializeField] protected float 推力 = 10;
    protected Rigidbody 刚体;
    bool 已同步;

    protected override void Awake()
    {
        base.Awake();
        刚体 = GetComponent<Rigidbody>();
        if (!刚体)
        {
            刚体 = gameObject.AddComponent<Rigidbody>();
            刚体.useGravity = false;
        }
        刚体.velocity = transform.up * 推力;
    }

    /// <summary>
    /// The sync component is set up after spawning, so the launch is sent on the first physics step.
    /// </summary>
    void FixedUpdate()
    {
        if (已同步)
        {
            return;
        }
        已同步 = true;
        客户端.物体网络同步组件 网络 = GetComponent<客户端.物体网络同步组件>();
        if (网络 == null || !网络.是否为主角控制())
        {
            return;
        }
        物体基础数据 基础数据 = 网络.工具_获取物体基础数据();
        // 玩家ID 0: not online (single player).
        if (基础数据.玩家ID <= 0 || 客户端.NetManager.Instance == null)
        {
            return;
        }
        子弹推力数据 数据 = new 子弹推力数据();
        数据.玩家ID = 基础数据.玩家ID;
        数据.物体ID = 基础数据.物体ID;
        数据.物体类型 = 基础数据.物体类型;
        数据.位置 = 基础数据.位置;
        数据.旋转 = 基础数据.旋转;
        数据.推力 = 推力;
        客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(Protocol.Code.OpCode.游戏模块, Protocol.Code.物体操作.设置子弹推力, 数据));
    }

    /// <summary>
    /// 501 from the owner: takes its position, rotation and force, and launches from there.
    /// </summary>
    public void 设置推力(子弹推力数据 数据)
    {
        已同步 = true;
        客户端.物体网络同步组件.网络_同步数据(数据);
        推力 = 数据.推力;
        刚体.velocity = transform.up * 推力;
    }
}
