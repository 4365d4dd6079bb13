/*
 * Moves a gear pickup in two modes. With a target set, it speeds up both its turn rate and its
 * forward speed toward that target. Without one, it eases back to an offset from the player and
 * faces the player.
 */
using UnityEngine;

public class 道具_齿轮_动作 : MonoBehaviour
{
    [SerializeField]
    protected float 初始速度;
    [SerializeField]
    protected float 旋转初速度;
    [SerializeField]
    protected float 最大速度 = 10f;
    [SerializeField]
    protected float 旋转最大速度;
    [SerializeField]
    protected float 加速度 = 0.5f;
    [SerializeField]
    protected float 旋转加速度;

    Vector3 默认位置;

    Transform player;
    Transform 目标物体;
    float 旋转速度;
    float 移动速度;
    Transform 显示样式;

    private void Start()
    {
        player = 玩家状态.Player;
        显示样式 = transform.Find("显示");
    }

    private void Update()
    {
        if (目标物体)
        {
            旋转();
            移动();
        }
        else
        {
            回归默认位置();
        }
    }

    public void 设置默认位置(Vector3 pos)
    {
        默认位置 = pos;
    }

    /// <summary>
    /// Each new target resets both speeds to their initial values.
    /// </summary>
    public void 设置目标(Transform 目标)
    {
        目标物体 = 目标;
        移动速度 = 初始速度;
        旋转速度 = 旋转初速度;
    }

    void 回归默认位置()
    {
        // At 60 fps this closes about 3.3% of the remaining gap per frame.
        transform.position = Vector3.Lerp(transform.position, player.position + 默认位置, 2f * Time.deltaTime);
        物体相关处理.立刻转向(transform, player.position);
    }

    protected void 旋转()
    {
        if (目标物体 == null) return;
        // While the remaining angle is larger than this frame's step, the turn speed grows up to
        // its cap. Once aligned, it resets so the next turn starts slow.
        if (Mathf.Abs(物体相关处理.计算两点角度(transform.position, 目标物体.position).z) > 旋转速度 * Time.deltaTime)
        {
            旋转速度 += 旋转加速度 * Time.deltaTime;
            if (旋转速度 > 旋转最大速度) 旋转速度 = 旋转最大速度;
            物体相关处理.转向目标_角度(transform, 目标物体.position, 旋转速度);
        }else
        {
            旋转速度 = 旋转初速度;
        }
    }

    protected void 移动()
    {
        // With 初始速度 0, 加速度 0.5 and 最大速度 10, the cap is reached after 20 s.
        移动速度 += 加速度 * Time.deltaTime;
        if (移动速度 > 最大速度) 移动速度 = 最大速度;
        物体相关处理.移动_平移(transform, transform.up, 移动速度);
    }
}
