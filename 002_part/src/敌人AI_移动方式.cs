/*
 * Holds a transform to steer and a player reference as the default target, offering helpers to
 * turn it or move it forward. A target passed as null resolves to that player.
 */
using UnityEngine;
public class 敌人AI_移动方式 : MonoBehaviour
{
    private Transform 自身;
    private Transform 目标;
    private Transform player;
    private float 旋转速度;
    public 敌人AI_移动方式(Transform 自身, float 旋转速度 = 0.5f)
    {
        player = 玩家状态.Player;
        this.自身 = 自身;
        this.旋转速度 = 旋转速度;
    }
    public void 转向目标(Transform 目标 = null, float 旋转速度 = 0.5f)
    {
        if (目标 == null)
        {
            目标 = player;
        }        
        Vector3 角度 = (目标.position - 自身.position).normalized;        
        // Removes the z part of the direction, so the turn follows the flat heading from up, eased
        // by 旋转速度 per second.
        自身.rotation = Quaternion.Lerp(自身.rotation, Quaternion.FromToRotation(Vector3.up, 角度 - new Vector3(0, 0, 角度.z)), 旋转速度 * Time.deltaTime);
    }
    public void 立刻转向(Transform 物体 = null, Transform 目标 = null)
    {
        if (目标 == null)
        {
            目标 = player;
        }
        if (物体 == null)
        {
            物体 = 自身;
        }
    }
    public void 移动(float 移动速度, Transform 目标 = null)
    {
        if (目标 == null)
        {
            目标 = player;
        }
        // Moves along the transform's own up axis regardless of target, so turning decides the
        // path.
        自身.position += 自身.up * 移动速度 * Time.deltaTime;
    }
}
