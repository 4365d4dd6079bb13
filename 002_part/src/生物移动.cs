/*
 * Moves the object every frame from a 移动数据 record. AI_设置移动 applies the record locally and also
 * sends it as an 物体移动 action when a multiplayer script with 玩家ID above 0 exists and the object has
 * a sync component. 网络_设置移动 only applies incoming records. Speed is scaled by 敌人属性.移速 when that
 * component is present.
 */
using UnityEngine;
using Protocol.Code;
using Protocol.Dto;

/// <summary>
/// 按移动数据每帧移动生物；AI 设置的移动在联机时同步给其他玩家（503），网络传来的移动直接采用
/// </summary>
public class 生物移动 : MonoBehaviour
{
    移动数据 移动;
    float 当前速度;
    敌人属性 属性;

    void Awake()
    {
        属性 = GetComponent<敌人属性>();
    }

    public void AI_设置移动(移动数据 数据)
    {
        设置(数据);
        if (客户端.多人游戏控制模块.脚本 && 客户端.多人游戏控制模块.脚本.玩家ID > 0)
        {
            客户端.物体网络同步组件 同步组件 = GetComponent<客户端.物体网络同步组件>();
            if (同步组件 != null)
            {
                物体基础数据 物体 = 同步组件.工具_获取物体基础数据();
                动作数据 动作 = new 动作数据();
                动作.玩家ID = 物体.玩家ID;
                动作.物体ID = 物体.物体ID;
                动作.物体类型 = 物体.物体类型;
                动作.动作_移动 = 数据;
                客户端.NetManager.Instance.Execute((int)客户端.Event_Code.SEND_MESSAGE, new 客户端.SocketMsg(OpCode.游戏模块, 物体操作.物体移动, 动作));
            }
        }
    }

    public void 网络_设置移动(动作数据 数据)
    {
        if (数据 != null && 数据.动作_移动 != null)
        {
            设置(数据.动作_移动);
        }
    }

    void 设置(移动数据 数据)
    {
        移动 = 数据;
        // Each new record restarts acceleration from its own starting speed.
        当前速度 = 数据.get移动速度();
    }

    void Update()
    {
        if (移动 == null || 移动.移动方向 == null)
        {
            return;
        }
        Vector3 方向 = new Vector3(移动.移动方向.getX(), 移动.移动方向.getY(), 移动.移动方向.getZ());
        // Without 敌人属性, the speed is not scaled.
        float 倍率 = 属性 ? 属性.移速 : 1;
        float 最大速度 = 移动.get最大速度();
        switch (移动.类型)
        {
            case 移动数据.移动类型.平移:
                加速(最大速度);
                物体相关处理.移动_平移(transform, 方向, 当前速度 * 倍率);
                break;
            case 移动数据.移动类型.插值:
                // In this mode the multiplier scales the direction vector rather than the speed,
                // and the helper updates 当前速度 through ref.
                物体相关处理.移动_插值加速(transform, 方向 * 倍率, ref 当前速度, 最大速度, 移动.get加速度());
                break;
            case 移动数据.移动类型.朝向移动:
                加速(最大速度);
                // 方向是自身坐标系下的方向，随朝向转动
                Vector3 朝向 = transform.right * 方向.x + transform.up * 方向.y + transform.forward * 方向.z;
                物体相关处理.移动_平移(transform, 朝向, 当前速度 * 倍率);
                break;
        }
    }

    /// <summary>
    /// 按加速度增加速度，最大速度大于 0 时不超过它
    /// </summary>
    void 加速(float 最大速度)
    {
        // With an acceleration of 2 and a frame of 0.5 s, the speed rises by 1. A maximum of 0 or
        // less means no cap.
        当前速度 += 移动.get加速度() * Time.deltaTime;
        if (最大速度 > 0 && 当前速度 > 最大速度)
        {
            当前速度 = 最大速度;
        }
    }
}
