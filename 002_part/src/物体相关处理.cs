/*
 * Static helpers for top-down 2D motion, where an object faces along its local up axis and rotates
 * only around z. The turning helpers take an angle or a target point and pick clockwise or
 * counterclockwise from the current z angle. They then either turn by speed × frame time or snap
 * to the target once it is within one step. The movement helpers add speed along a direction or
 * lerp toward a point, and the frame-scaled ones use Time.deltaTime together with 游戏设置.标准帧率. A
 * ratio helper maps a value to 0–1 between two bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class 物体相关处理 : MonoBehaviour
{
    #region 通用方法
    public static void 强制2D(Transform 物体)
    {
        Vector3 temp = 物体.position;
        物体.position = new Vector3(temp.x, temp.y, 0);
        temp = 物体.eulerAngles;
        物体.eulerAngles = new Vector3(0, 0, temp.z);
    }
    #endregion
    #region 角度转换
    //转向角度，返回：是否已到达目标角度
    //由于默认物体是朝上的（朝上是1），所以角度计算方式与普通方式不一致
    //返回：是否已达到目标角度
    public static bool 转向角度_2D(Transform 物体, Vector3 目标角度, float 速度)
    {
        int 顺逆时针 = 0;
        Vector3 目标 = 目标角度;
        //计算角度误差
        float 自身Z = 物体.eulerAngles.z;
        float 目标Z = 目标.z;
        float 速度x帧时长 = 速度 * Time.deltaTime;
        //如果角度已接近目标，直接转向目标角度
        if (自身Z - 目标Z < 速度x帧时长 && 自身Z - 目标Z > -速度x帧时长)
        {
            物体.eulerAngles = 目标;
            return true;
        }
        //计算转向方向
        //如果自身在0-180度之间
        if (自身Z <= 180)
        {
            //如果目标在自身以上
            if (目标Z < 自身Z + 180 && 目标Z > 自身Z)
            {
                顺逆时针 = 1;
            }
            else
            {
                顺逆时针 = -1;
            }
        }
        else
        {   //如果自身在180-360度之间
            //如果目标在自身以上
            //自身 目标 180 | 0 自身
            if (目标Z < 自身Z && 目标Z > 自身Z - 180)
            {
                顺逆时针 = -1;
            }
            else
            {
                顺逆时针 = 1;
            }
        }
        // With only z rotation, forward is the world z axis, so adding it times sign and step
        // changes only the z angle.
        物体.eulerAngles = 物体.eulerAngles + 物体.forward * 顺逆时针 * 速度x帧时长;
        return false;
    }

    //转向角度，返回：已接近时返回目标角度，否则返回本帧转动量
    //由于默认物体是朝上的（朝上是1），所以角度计算方式与普通方式不一致
    public static float 转向角度_2D(Vector3 物体, Vector3 目标角度, float 速度)
    {
        int 顺逆时针 = 0;
        Vector3 目标 = 目标角度;
        //计算角度误差
        float 自身Z = 物体.z;
        float 目标Z = 目标.z;
        float 速度x帧时长 = 速度 * Time.deltaTime;
        //如果角度已接近目标，直接转向目标角度
        if (自身Z - 目标Z < 速度x帧时长 && 自身Z - 目标Z > -速度x帧时长)
        {
            return 目标.z;
        }
        //计算转向方向
        //如果自身在0-180度之间
        if (自身Z <= 180)
        {
            //如果目标在自身以上
            if (目标Z < 自身Z + 180 && 目标Z > 自身Z)
            {
                顺逆时针 = 1;
            }
            else
            {
                顺逆时针 = -1;
            }
        }
        else
        {   //如果自身在180-360度之间
            //如果目标在自身以上
            //自身 目标 180 | 0 自身
            if (目标Z < 自身Z && 目标Z > 自身Z - 180)
            {
                顺逆时针 = -1;
            }
            else
            {
                顺逆时针 = 1;
            }
        }
        // Uses the same direction rule as the Transform overload; the result is sign × speed ×
        // deltaTime, e.g. -1.8 at speed 90 and dt 0.02, for the caller to add to its angle.
        return 顺逆时针 * 速度x帧时长;
    }
    #endregion

    #region 2D转向处理
    //转向目标 ——插值计算方式，方式2
    public static void 转向目标_插值(Transform 物体, Vector3 目标, float 速度)
    {
        Vector3 temp = 目标 - 物体.position;
        temp = temp.normalized;
        // The direction's z is removed before measuring the rotation from up, so the result turns
        // only around z; the lerp factor equals 速度 when a frame lasts exactly 1/标准帧率 seconds.
        物体.rotation = Quaternion.Lerp(物体.rotation, Quaternion.FromToRotation(Vector3.up, temp - new Vector3(0, 0, temp.z)), 速度 * Time.deltaTime * 游戏设置.标准帧率);
    }

    //转向目标 带插值加速
    public static bool 转向目标_角度_插值加速(ref float 当前速度, float 最大速度, float 插值, Transform 物体, Vector3 目标)
    {
        // Speed eases toward 最大速度 by a frame-scaled share on each call, so the caller's ref
        // variable carries the ramp from frame to frame.
        当前速度 = Mathf.Lerp(当前速度, 最大速度, 插值 * Time.deltaTime * 游戏设置.标准帧率);
        return 转向目标_角度(物体, 目标, 当前速度);
    }
    //转向目标 带匀加速
    public static bool 转向目标_角度_匀加速(ref float 当前速度, float 最大速度, float 加速度, Transform 物体, Vector3 目标)
    {
        // Linear ramp: 加速度 90 with dt 0.02 adds 1.8 per call until speed is clamped at 最大速度.
        当前速度 += 加速度 * Time.deltaTime;
        if (当前速度 > 最大速度)
        {
            当前速度 = 最大速度;
        }
        return 转向目标_角度(物体, 目标, 当前速度);
    }

    //转向目标，返回是否已到达目标
    public static bool 转向目标_角度(Transform 物体, Vector3 目标, float 角速度)
    {
        int 顺逆时针 = 1;
        Vector3 temp1 = 目标 - 物体.position;
        temp1 = temp1.normalized;
        //转换成两点角度
        Vector3 temp2 = Quaternion.FromToRotation(Vector3.up, temp1 - new Vector3(0, 0, temp1.z)).eulerAngles;
        //计算误差
        float 自身Z = 物体.eulerAngles.z;
        float 目标Z = temp2.z;
        float 角速度x帧时长 = 角速度 * Time.deltaTime;

        //如果自身与目标小于角速度
        if (自身Z - 目标Z < 角速度x帧时长 && 自身Z - 目标Z > -角速度x帧时长)
        {
            物体.eulerAngles = temp2;
            return true;
        }
        //计算转向方向
        //如果自身在0-180度之间
        if (自身Z <= 180)
        {
            //如果目标在自身以上
            if (目标Z < 自身Z + 180 && 目标Z > 自身Z)
            {
                顺逆时针 = 1;
            }
            else
            {
                顺逆时针 = -1;
            }
        }
        else
        {   //如果自身在180-360度之间
            //如果目标在自身以上
            //自身 目标 180 | 0 自身
            if (目标Z < 自身Z && 目标Z > 自身Z - 180)
            {
                顺逆时针 = -1;
            }
            else
            {
                顺逆时针 = 1;
            }
        }
        物体.eulerAngles = 物体.eulerAngles + 物体.forward * 顺逆时针 * 角速度x帧时长;
        return false;
    }
    //由上面方法改造为只判断方向
    public static int 转向目标_计算方向(Transform 物体, Vector3 目标, float 角速度)
    {
        int 顺逆时针 = 1;
        Vector3 temp1 = 目标 - 物体.position;
        temp1 = temp1.normalized;
        //转换成两点角度
        Vector3 temp2 = Quaternion.FromToRotation(Vector3.up, temp1 - new Vector3(0, 0, temp1.z)).eulerAngles;
        //计算误差
        float 自身Z = 物体.eulerAngles.z;
        float 目标Z = temp2.z;

        //如果自身与目标相差小于5度
        if (自身Z - 目标Z < 5 && 自身Z - 目标Z > -5)
        {
            Debug.Log("合适角度");
            物体.eulerAngles = temp2;
            return 0;
        }
        //计算转向方向
        //如果自身在0-180度之间
        if (自身Z <= 180)
        {
            //如果目标在自身以上
            if (目标Z < 自身Z + 180 && 目标Z > 自身Z)
            {
                顺逆时针 = 1;
            }
            else
            {
                顺逆时针 = -1;
            }
        }
        else
        {   //如果自身在180-360度之间
            //如果目标在自身以上
            //自身 目标 180 | 0 自身
            if (目标Z < 自身Z && 目标Z > 自身Z - 180)
            {
                顺逆时针 = -1;
            }
            else
            {
                顺逆时针 = 1;
            }
        }
        return 顺逆时针;
    }

    //计算物体对物体的角度
    public static Vector3 计算两物角度(Transform 物体, Vector3 目标)
    {
        Vector3 m_Vector = 目标 - 物体.position;
        m_Vector = m_Vector.normalized;
        //转换成两点角度
        return Quaternion.FromToRotation(Vector3.up, m_Vector - new Vector3(0, 0, m_Vector.z)).eulerAngles;
    }
    //计算两点角度
    public static Vector3 计算两点角度(Vector3 自身, Vector3 目标)
    {
        // Same computation as 计算两物角度, but from a bare position instead of a transform.
        Vector3 m_Vector = 目标 - 自身;
        m_Vector = m_Vector.normalized;
        //转换成两点角度
        return Quaternion.FromToRotation(Vector3.up, m_Vector - new Vector3(0, 0, m_Vector.z)).eulerAngles;
    }
    //立刻转向目标角度
    public static void 立刻转向(Transform 物体, Vector3 目标)
    {
        物体.eulerAngles = 计算两物角度(物体, 目标);
    }
    #endregion

    #region 2D移动处理

    //基本移动处理
    //移动插值加速度,sp移动插值
    public static void 移动_平移_插值加速(ref float 当前速度, float 最大速度, float 插值, Transform 物体, Vector3 方向)
    {
        // The lerp factor is 插值 itself, not scaled by frame time, so the ramp per call is fixed;
        // 移动_插值加速 is the frame-scaled variant.
        当前速度 = Mathf.Lerp(当前速度, 最大速度, 插值);

        移动_平移(物体, 方向, 当前速度);
    }
    //移动基本
    public static void 移动_平移(Transform 物体, Vector3 方向, float 移动速度)
    {
        // Displacement is 方向 × speed × dt, so 方向 needs unit length for 移动速度 to mean units per
        // second.
        物体.position = 物体.position + 方向 * 移动速度 * Time.deltaTime;
    }
    // 匀速移动方式，插值方式
    public static void 移动_插值(Transform 物体, Vector3 目标, float 插值)
    {
        // Flattens the target onto z=0, so the lerp also pulls the object onto that plane.
        目标 -= new Vector3(0, 0, 目标.z);

       物体.position = Vector3.Lerp(物体.position, 目标, 插值 * Time.deltaTime * 游戏设置.标准帧率);
    }
    //带匀加速移动方式，非插值方式
    public static void 移动_插值加速(Transform 物体, Vector3 方向, ref float 当前速度, float 最大速度, float 插值)
    {
        当前速度 = Mathf.Lerp(当前速度, 最大速度, 插值 * Time.deltaTime * 游戏设置.标准帧率);
        移动_平移(物体, 方向, 当前速度);
    }
    #endregion

    #region  数值函数
    //获取数值在两数中比例
    public static float 数值取值倍率(float min, float max, float 当前, bool 不取大于1 = true)
    {
        float 距离 = 0;
        // An empty or inverted range returns 1 before anything is divided by the distance.
        if (max <= min)
        {
            return 1;
        }
        距离 = max - min;
        if (当前 == max) { return 1; }
        if (当前 <= min) { return 0; }
        // Example with min 10 and max 20: 15 gives 0.5, 5 gives 0, and 25 gives 1, or 1.5 when
        // 不取大于1 is false.
        if (当前 > max)
        {
            if (不取大于1)
            {
                return 1;
            }
            else
            {
                return (当前 - min) / 距离;
            }
        }
        //当前>min&当前<max
        return (当前 - min) / 距离;
    }
    #endregion


}
