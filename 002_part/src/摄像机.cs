/*
 * Drives a three-level camera rig. The root follows the player, the child 摄像机抖动层 takes random
 * shake offsets, and its first child (the static cam) is pulled toward an aim point. Update runs
 * shake, aim, zoom and follow in that order. Other scripts steer the rig through static state:
 * 摄像机方向 set by input code, 当前相机缩放 for zoom, and 摄像机抖动, which scales the shake by distance and
 * forwards it to the scene object named 摄像机.
 */
using UnityEngine;

public class 摄像机 : MonoBehaviour
{
    [SerializeField] private float 跟随速度 = 1;
    [SerializeField] private float 摄像机高度 = -10;
    [SerializeField] private Transform 摄像机抖动层;
    [SerializeField] private Camera camera_cam;
    private static Transform cam;
    private float 抖动时间;
    private float 抖动幅度 = 1;
    private Vector3 抖动位置;
    private float 摄像机拉长插值;
    private Transform player;
    public static Vector3 摄像机方向 = Vector3.zero;
    public static float 当前相机缩放 = 12;

    // Use this for initialization
    private void Start()
    {
        摄像机拉长插值 = 0.02f;
        摄像机抖动层 = transform.Find("摄像机抖动层");
        cam = 摄像机抖动层.GetChild(0);
        player = 玩家状态.Player;
    }

    // Update is called once per frame
    private void Update()
    {
        抖动();
        镜头拉长();
        相机缩放();
        相机跟随();
    }

    private void 相机跟随()
    {
        transform.position = Vector3.Lerp(
            new Vector3(player.position.x, player.position.y, 摄像机高度), transform.position,
            跟随速度 * Time.deltaTime);
    }

    private void 相机缩放()
    {
        // Zoom is clamped to 5–20 before easing. While a UI is open, the size eases to a fixed 2.5
        // instead. Scaling by deltaTime × 标准帧率 keeps the closed-UI easing rate steady across frame
        // rates.
        if (当前相机缩放 > 20)
        {
            当前相机缩放 = 20;
        }

        if (当前相机缩放 < 5)
        {
            当前相机缩放 = 5;
        }

        if (UI管理.是否打开UI)
        {
            camera_cam.orthographicSize = Mathf.Lerp(camera_cam.orthographicSize, 2.5f, 0.2f);
        }
        else
            camera_cam.orthographicSize = Mathf.Lerp(camera_cam.orthographicSize, 当前相机缩放,
                0.05f
                * Time.deltaTime * 游戏设置.标准帧率);
    }

    private void 镜头拉长()
    {
        if (UI管理.是否打开UI)
        {
            var position = new Vector3(player.position.x, player.position.y, 摄像机高度);
            // With a UI open, the view centers on 装载武器界面切换.当前物体 when one exists, otherwise on the
            // player.
            if (装载武器界面切换.当前物体)
            {
                position = new Vector3(装载武器界面切换.当前物体.position.x, 装载武器界面切换.当前物体.position.y,
                    摄像机高度);
            }

            cam.position = Vector3.Lerp(cam.position, position, 0.1f);
            return;
        }

        if (摄像机方向 != Vector3.zero)
        {
            var 目标位置 = new Vector3(摄像机方向.x, 摄像机方向.y, 摄像机高度);
            cam.position = Vector3.Lerp(cam.position, 目标位置, 摄像机拉长插值 * Time.deltaTime * 游戏设置.标准帧率);
        }
        else
        {
            var 目标位置 = new Vector3(player.position.x, player.position.y, 摄像机高度);
            cam.position = Vector3.Lerp(cam.position, 目标位置, 摄像机拉长插值 * Time.deltaTime * 游戏设置.标准帧率);
        }
    }

    public static void 摄像机抖动(float 幅度, Vector3 pos, float 振动时间 = 0.5f)
    {
        if (!cam)
        {
            cam = GameObject.Find("摄像机").transform.Find("摄像机抖动层").GetChild(0);
        }

        if (pos != Vector3.zero)
        {
            // Shake falls off linearly with 2D distance from the camera: full strength at 0, half
            // at 15 units, none at 30 or more, where the amplitude drops to 0 or below and the
            // shake is skipped.
            幅度 *= 1 - Vector3.Distance(pos - new Vector3(0, 0, pos.z), cam.position - new Vector3(0, 0, cam.position.z)) /
                30f;
        }

        if (幅度 > 0)
        {
            GameObject.Find("摄像机").GetComponent<摄像机>().抖动(幅度, 振动时间);
        }
    }

    public void 抖动(float 幅度, float 时间)
    {
        抖动时间 = 时间;
        抖动幅度 = 幅度;
    }

    private void 抖动()
    {
        if (抖动时间 > 0)
        {
            抖动时间 -= Time.deltaTime;
            // While time is stopped no new offset is drawn, so the layer keeps its last one.
            if (Time.timeScale > 0)
            {
                // The offset reaches at most 0.02 units per unit of amplitude on each axis.
                摄像机抖动层.localPosition = new Vector3(UnityEngine.Random.Range(-1f, 1f),
                                                 UnityEngine.Random.Range(-1f, 1f), 0)
                                             * 抖动幅度 * 0.02f;
            }
        }
        else
        {
            摄像机抖动层.localPosition = Vector3.zero;
        }
    }
}
