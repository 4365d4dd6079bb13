/*
 * Moves one segment of a chained worm enemy, acting as either the head or a body part. The head
 * crawls forward at a steady speed and turns toward the target; the farther it is, the faster it
 * turns. Each body part follows the transform in 上级 and moves only when it falls more than 保持距离
 * behind. A body part whose 上级 is gone becomes the head, turning on the boss icon and the head
 * sprite. When the last remaining child of the parent object dies, the parent takes its position
 * and receives the death message.
 */
using UnityEngine;
public class 敌人AI_吞噬者 : 敌人AI_基础
{
    [SerializeField] private Transform 上级;
    [SerializeField] private Sprite 生物图标;
    [SerializeField] private Sprite 头;
    [SerializeField] private Sprite 身;
    [SerializeField] private Sprite 尾;
    [SerializeField] private float 保持距离 = 0.5f;
    [SerializeField] private float 冲刺半径 = 7;
    [SerializeField] private 部位类型 部位 = 部位类型.身体;
    [SerializeField] private 图标显示类型 生物图标类型;
    /// <summary>
    /// Turn-speed growth per second while the head is outside 冲刺半径.
    /// </summary>
    public float 加速度 = 10;
    public float 最大速度 = 180;

    private float 当前转向速度;
    public enum 部位类型 { 头部, 身体 };
    protected void Start()
    {
        初始化();
        if (部位 == 部位类型.头部)
        {
            部位 = 部位类型.头部;
            属性.开启图标(生物图标, 图标显示类型.Boss图标);
            transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = 头;
        }
    }

    // Update is called once per frame
    protected void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        移动();
    }
    void 移动()
    {
        switch (部位)
        {
            case 部位类型.头部:
                移动_头部();
                break;
            case 部位类型.身体:
                移动_身体();
                break;
            default:
                break;
        }
    }
    void 移动_身体()
    {
        if(上级 == null)
        {
            部位 = 部位类型.头部;
            属性.开启图标(生物图标, 图标显示类型.Boss图标);
            transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = 头;
            return;
        }
        // Chasing only the leader's position makes each segment trail the one in front, so the
        // chain follows the head's path.
        Vector3 位置 = 上级.position;
        float 距离 = Vector3.Distance(transform.position, 位置);
        if (距离 > 保持距离)
        {
            transform.position += transform.up * 物体相关处理.数值取值倍率(0, 保持距离 * 0.9f, 距离, true) * 属性.移速 * 0.2f * Time.deltaTime * 游戏设置.标准帧率;
            // Snapping to face the leader keeps transform.up pointing at it for the next step
            // forward.
            物体相关处理.立刻转向(transform, 位置);
        }
    }
    void 移动_头部()
    {
        if (!目标)
        {            
            return;
        }
        // The head always moves forward along its facing, so steering happens only through the
        // turning below.
        transform.position += transform.up * 属性.移速 * 0.2f * 0.98f * Time.deltaTime * 游戏设置.标准帧率;
        if (Vector3.Distance(transform.position, 目标.position) > 冲刺半径)
        {
            物体相关处理.转向目标_角度(transform, 目标.position, 当前转向速度);
            // Outside 冲刺半径 the turn speed builds up. With 加速度 10, it reaches 20 after 2 s far
            // away.
            当前转向速度 += 加速度 * Time.deltaTime;
        }
        else
        {
            // Inside the radius it turns at a fixed 10, and the build-up resets for the next time
            // the target gets away.
            物体相关处理.转向目标_角度(transform,目标.position,10);
            当前转向速度 = 0;
        }
    }
    public void 敌人死亡()
    {
        // Only the last segment under the parent passes the death on, carrying the parent to its
        // own position first.
        if (transform.parent.childCount <= 1)
        {
            transform.parent.position = transform.position;
            transform.parent.SendMessage("敌人死亡", SendMessageOptions.DontRequireReceiver);
        }
    }
}
