/*
 * Moves and turns the player transform every frame using shared static input. Other scripts write
 * 移动方向 and 旋转方向, and the static 操作_模式 decides how they become motion. Update runs 移动 only while
 * 是否移动 is 0, then pins z to 0, then runs 旋转 only while 是否旋转 is 0. Skill scripts raise and lower
 * these counters to hold locks. The static 当前速度 carries forward speed between frames for the
 * accelerating modes, and the worm body segments read it. Start resets the speed and both locks. A
 * label shows FPS every 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class 操作 : MonoBehaviour
{
    /// <summary>
    /// This is a counter, not a flag. Scripts add and subtract, so one unmatched increment keeps
    /// movement locked.
    /// </summary>
    public static int 是否移动 = 0;//1->禁止移动
    /// <summary>
    /// 机型_战机 adds one while its dash is on and removes it when the dash ends.
    /// </summary>
    public static int 是否旋转 = 0;//1->禁止旋转
    /// <summary>
    /// 经典, 猎手 and 飞碟 move straight along this vector. 战机, 战机1 and 坦克 use only the sign of y for
    /// throttle. The PC turning in 战机1 and 坦克 reads x.
    /// </summary>
    public static Vector3 移动方向 = Vector3.zero;
    /// <summary>
    /// Several 旋转 branches ease toward these Euler angles.
    /// </summary>
    public static Vector3 旋转方向 = Vector3.zero;
    public static 操作模式 操作_模式 = 操作模式.经典;
    /// <summary>
    /// Start sets this to 0.6 on PC and 安卓, and every other platform keeps 1.
    /// </summary>
    private float 移动速度倍率 = 1;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no instance is alive.
    /// </summary>
    public static 操作 脚本;
    [SerializeField] private Text 显示帧数;

    private bool 打开UI;
    private Transform player;

    /// <summary>
    /// 战机, 战机1 and 坦克 ease this value from frame to frame, and 虫王 sets it directly. The other modes
    /// leave it untouched.
    /// </summary>
    public static float 当前速度 = 0;

    void Awake()
    {
        脚本 = this;
    }

    void OnDestroy()
    {
        脚本 = null;
    }

    void Start()
    {
        player = 玩家状态.Player;
        switch (游戏设置.平台)
        {
            case 发布平台.PC:
                移动速度倍率 = 0.6f;
                break;
            case 发布平台.安卓:
                移动速度倍率 = 0.6f;
                break;
            default:
                break;
        }

        // Unity finds the method by its name in the string, so renaming 测试_帧数 means changing this
        // string too.
        InvokeRepeating("测试_帧数", 0, 0.2f);
        // Statics outlive this component, so a lock or speed left from an earlier scene would
        // carry over if it were not reset here.
        当前速度 = 0;
        是否移动 = 0;
        是否旋转 = 0;
    }

    void Update()
    {
        if (是否移动 == 0)
        {
            移动();
        }

        // Subtracting the z component keeps the player on the z = 0 plane after any movement along
        // 移动方向 or player.up.
        player.position -= new Vector3(0, 0, player.position.z);
        if (是否旋转 == 0)
        {
            旋转();
        }
    }

    private void 测试_帧数()
    {
        // The FPS value comes from the last frame's deltaTime and is truncated. For example, 0.016
        // s gives 62.
        显示帧数.text = "FPS: " + (int)(1.0f / Time.deltaTime);
    }

    private void 移动()
    {
        // This is 1 when pushing forward, -2 when pulling back and -1 when idle. The braking
        // branches multiply by a negative factor, so pulling back slows down twice as fast as
        // idling.
        float 速度倍率=0;
        

        switch (操作_模式)
        {
            case 操作模式.经典:
                // Speed 5, direction (1,0,0), a 60 fps frame and factor 0.6 give a step of 5 × 0.6
                // / 60 = 0.05.
                player.position += 移动方向 * 玩家状态.移动速度 * Time.deltaTime*移动速度倍率;//基础移速
                break;
            case 操作模式.战机:

                if (移动方向.y > 0)
                {
                    速度倍率 = 1;
                    
                }
                else if (移动方向.y < 0)
                {
                    速度倍率 = -2;
                }
                else
                {
                    速度倍率 = -1;
                }
                
                if (移动方向.y > 0)
                {
                    // The Lerp factor 0.1 × deltaTime × 标准帧率 equals 0.1 per frame at the standard
                    // rate, and Mathf.Lerp clamps it to 1. The target is two thirds of 移动速度.
                    当前速度 = Mathf.Lerp(当前速度, (float)玩家状态.移动速度 / 3* 2, 速度倍率 * 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                }
                else
                {
                    当前速度 = Mathf.Lerp(当前速度, 0, 速度倍率 * -0.1f * Time.deltaTime * 游戏设置.标准帧率);
                }
                // There is a constant one-third base, so the craft never stops. With 移动速度 6 the
                // base is 2, 当前速度 tends to 4 and the total is 6. It moves along player.up, not
                // along 移动方向.
                player.position += player.up * ((float)玩家状态.移动速度 / 3+当前速度) * Time.deltaTime*移动速度倍率;
                break;
            case 操作模式.战机1:
                if (移动方向.y > 0)
                {
                    速度倍率 = 1;
                }
                else if (移动方向.y < 0)
                {
                    速度倍率 = -2;
                }
                else
                {
                    速度倍率 = -1;
                }
                if (移动方向.y > 0)
                {
                    // There is no base term here, so the craft coasts to a stop when idle.
                    当前速度 = Mathf.Lerp(当前速度, (float)玩家状态.移动速度, 速度倍率 * 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                }
                else
                {
                    当前速度 = Mathf.Lerp(当前速度, 0, 速度倍率 * -0.1f * Time.deltaTime * 游戏设置.标准帧率);
                }
                player.position += player.up * 当前速度 * Time.deltaTime*移动速度倍率;
                break;
            case 操作模式.猎手:
                player.position += 移动方向 * 玩家状态.移动速度 * Time.deltaTime*移动速度倍率;//基础移速
                break;
            case 操作模式.坦克:
                if (移动方向.y > 0)
                {
                    速度倍率 = 1;
                }
                else if (移动方向.y < 0)
                {
                    速度倍率 = -2;
                }
                else
                {
                    速度倍率 = -1;
                }

                if (移动方向.y > 0)
                {
                    // The tank uses a 0.02 factor, so it accelerates five times more slowly than
                    // the aircraft modes.
                    当前速度 = Mathf.Lerp(当前速度, (float)玩家状态.移动速度, 速度倍率 * 0.02f * Time.deltaTime * 游戏设置.标准帧率);
                }
                else if(移动方向.y<0)
                {
                    // Reverse speed falls by 0.04 per standard frame (-2 × 0.02) while it is above
                    // -移动速度. The last step can land slightly past that limit.
                    if (当前速度 > -(float)玩家状态.移动速度 )
                    {
                        当前速度 += 速度倍率 * 0.02f * Time.deltaTime * 游戏设置.标准帧率;
                    }
                }

                else
                {
                    // Idle braking eases a forward or a reverse speed back toward 0.
                    当前速度 = Mathf.Lerp(当前速度, 0, 速度倍率 * -0.02f * Time.deltaTime * 游戏设置.标准帧率);
                }
                player.position += player.up * 当前速度 * Time.deltaTime*移动速度倍率; //基础移速
                break;
            case 操作模式.虫王:
                // This mode always moves forward at full speed. 当前速度 is still set so the body
                // segments keep pace.
                当前速度 = (float)玩家状态.移动速度;
                player.position += player.up * 当前速度 * Time.deltaTime * 移动速度倍率;//基础移速
                break;
            case  操作模式.飞碟:
                player.position += 移动方向 * 玩家状态.移动速度 * Time.deltaTime * 移动速度倍率;//基础移速
                break;
        }

    }

    private void 旋转()
    {
        switch (操作_模式)
        {
            case 操作模式.经典:
                // Quaternion.Lerp uses the same frame-normalised factor, so turning is smooth
                // rather than instant.
                player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                break;
            case 操作模式.战机:
                // Platforms other than PC and 安卓 leave the rotation unchanged in this mode and in
                // the mode branches below.
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                    case 发布平台.安卓:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }
                break;
            case 操作模式.战机1:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        // player.forward scales the added Euler angles. With forward along z, this
                        // turns 180 degrees per second per unit of x, and right input gives a
                        // negative turn.
                        player.eulerAngles += player.forward * 移动方向.x * 180f * -1f * Time.deltaTime;
                        break;
                    case 发布平台.安卓:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }

                break;
            case 操作模式.猎手:
                player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                break;
            case 操作模式.坦克:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        // This is the same steering as 战机1 at 120 degrees per second.
                        player.eulerAngles += player.forward * 移动方向.x * 120 * -1 * Time.deltaTime;
                        break;
                    case 发布平台.安卓:
                        // The slower 0.03 factor makes the tank turn lazily on 安卓.
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.03f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }
                break;
            case 操作模式.虫王:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                    case 发布平台.安卓:
                        // With no input the inner switch exits, so the heading is kept instead of
                        // easing toward the angle of a zero vector.
                        if (移动方向 == Vector3.zero)
                        {
                            break; 
                        }
                        Vector3 旋转=物体相关处理.计算两点角度(Vector3.zero , 移动方向);
                        player.rotation = Quaternion.Lerp(player.rotation,Quaternion.Euler(旋转), 0.03f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }
                break;
            case 操作模式.飞碟:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        if (移动方向 == Vector3.zero)
                        {
                            break;
                        }
                        Vector3 旋转1 = 物体相关处理.计算两点角度(Vector3.zero, 移动方向);
                        // Only the z angle is kept, so the saucer turns within the plane.
                        旋转1 = new Vector3(0, 0, 旋转1.z);
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转1), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                    break;
                    case 发布平台.安卓:
                        if (移动方向 == Vector3.zero)
                        {
                            break;
                        }
                        Vector3 旋转2 = 物体相关处理.计算两点角度(Vector3.zero, 移动方向);
                        旋转2 = new Vector3(0, 0, 旋转2.z);
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转2), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }
                break;
        }
    }
    
}
