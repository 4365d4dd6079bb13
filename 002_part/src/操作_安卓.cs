/*
 * Implements two on-screen joysticks for the Android build. Each frame a stick claims a touch
 * inside its square bounds and tracks that finger by fingerId. While the touch is held, the stick
 * returns the normalized direction from its center: the left stick writes 操作.移动方向, and the right
 * stick writes an angle to 操作.旋转方向. 摇杆UI方向 eases the knob graphic toward the touch, constrained
 * per vehicle mode. On scene changes, 切换场景事件 shows or hides the whole control set and picks the
 * background that matches 操作.操作_模式.
 */
using UnityEngine;
using UnityEngine.UI;

public class 操作_安卓 : MonoBehaviour
{
    [System.Serializable]
    public struct 载具操作模式
    {
        public 操作模式 模式;
        public GameObject 摇杆背景;
    }

    [SerializeField] private float 左摇杆倍率 = 1;
    [SerializeField] private float 右摇杆倍率 = 1;
    [SerializeField] private Transform 主摄像机;
    [SerializeField] private Transform 虚拟摇杆;
    [SerializeField] private 载具操作模式[] 操作模式对应背景;
    [SerializeField] private GameObject[] 非安卓模式下关闭;

    [SerializeField] private Transform 左摇杆;
    [SerializeField] private Transform 左摇杆_杆;

    [SerializeField] private Transform 右摇杆;
    [SerializeField] private Transform 右摇杆_杆;

    [SerializeField] private Text 测试_触摸点数;
    [SerializeField] private Text 测试_触摸坐标;

    private Transform player;

    private bool 左摇杆启动;
    private int 左摇杆触摸ID;
    private float 左摇杆_初始大小 = 300;
    private Vector2 左摇杆_min;

    private Vector2 左摇杆_max;
    private Vector3 左摇杆坐标;
    private bool 右摇杆启动;
    private int 右摇杆触摸ID;
    private float 右摇杆_初始大小 = 300;
    private Vector2 右摇杆_min;

    private Vector2 右摇杆_max;
    private Vector3 右摇杆坐标;

    private void 切换场景事件(int level)
    {
        // Controls are active only on Android outside level 1. Otherwise the listed objects and
        // the joystick root are hidden and the component is disabled, which stops Update.
        if (level != 1 && 游戏设置.平台 == 发布平台.安卓)
        {
            for (var i = 0; i < 非安卓模式下关闭.Length; i++)
                非安卓模式下关闭[i].SetActive(true);
            enabled = true;
        }
        else
        {
            虚拟摇杆.gameObject.SetActive(false);
            for (var i = 0; i < 非安卓模式下关闭.Length; i++)
                非安卓模式下关闭[i].SetActive(false);
            enabled = false;
            return;
        }

        GameObject 当前背景 = null;
        右摇杆.gameObject.SetActive(true);
        // Backgrounds for other modes are hidden. Among those matching the current mode, only the
        // last one is activated after the loop.
        foreach (var 对应 in 操作模式对应背景)
        {
            if (对应.模式 == 操作.操作_模式)
            {
                当前背景 = 对应.摇杆背景;
            }
            else
            {
                对应.摇杆背景.SetActive(false);
            }
        }

        // The 虫王 and 飞碟 modes have no right stick.
        if (操作.操作_模式 == 操作模式.虫王 || 操作.操作_模式 == 操作模式.飞碟)
        {
            右摇杆.gameObject.SetActive(false);
        }

        if (当前背景)
        {
            当前背景.SetActive(true);
        }
    }

    // Use this for initialization
    private void Start()
    {
        游戏设置.切换场景事件.AddListener(切换场景事件);
        Input.multiTouchEnabled = true;
        player = 玩家状态.Player;
        左摇杆坐标 = 左摇杆.position;
        // The square's size comes from the RectTransform width, and the height is forced to match.
        // 计算摇杆范围 uses this size without the localScale multiplier.
        左摇杆_初始大小 = 左摇杆.GetComponent<RectTransform>().sizeDelta.x;
        左摇杆.GetComponent<RectTransform>().sizeDelta = Vector2.one * 左摇杆_初始大小;
        左摇杆.localScale = Vector3.one * 左摇杆倍率;
        右摇杆坐标 = 右摇杆.position;
        右摇杆_初始大小 = 右摇杆.GetComponent<RectTransform>().sizeDelta.x;
        右摇杆.GetComponent<RectTransform>().sizeDelta = Vector2.one * 右摇杆_初始大小;
        右摇杆.localScale = Vector3.one * 右摇杆倍率;
        计算摇杆范围();
    }

    private void 计算摇杆范围()
    {
        // Each stick's touch area is a square of side 初始大小 centered on its screen position.
        // Example: center (200, 200) with size 300 spans 50–350 on both axes.
        左摇杆_min

            = new Vector2(左摇杆坐标.x - 左摇杆_初始大小 / 2, 左摇杆坐标.y - 左摇杆_初始大小 / 2);
        左摇杆_max = new Vector2(左摇杆坐标.x + 左摇杆_初始大小 / 2, 左摇杆坐标.y + 左摇杆_初始大小 / 2);
        右摇杆_min
            = new Vector2(右摇杆坐标.x - 右摇杆_初始大小 / 2, 右摇杆坐标.y - 右摇杆_初始大小 / 2);
        右摇杆_max = new Vector2(右摇杆坐标.x + 右摇杆_初始大小 / 2, 右摇杆坐标.y + 右摇杆_初始大小 / 2);
    }

    // Update is called once per frame
    private void Update()
    {
        if (游戏设置.平台 == 发布平台.安卓)
        {
            // The sticks are hidden whenever another UI panel is open.
            虚拟摇杆.gameObject.SetActive(!UI管理.是否打开UI);
        }

        if (左摇杆)
        {
            左摇杆事件();
        }

        if (右摇杆)
        {
            右摇杆事件();
        }

        // Debug text lists each touch index with its screen position.
        var 输出 = "";
        for (var i = 0; i < Input.touchCount; i++)
        {
            输出 = 输出 + i + ": " + Input.touches[i].position;
        }

        测试_触摸坐标.text = 输出;

        拾取物品();
    }

    private void 拾取物品()
    {
        for (var i = 0; i < Input.touchCount; i++)
        {
            var 触摸位置 = Input.touches[i].position;
            var 射线起点 = Camera.main.ScreenToWorldPoint(触摸位置);
            // The ray starts at the camera's depth and runs along +z for 20 units, hitting only
            // layer 12.
            射线起点 = new Vector3(射线起点.x, 射线起点.y, Camera.main.transform.position.z);
            RaycastHit hit;
            if (Physics.Raycast(射线起点, Vector3.forward, out hit, 20,
                1 << 12))
            {
                if (hit.transform.tag == "道具箱")
                    if (hit.transform.GetComponent<道具箱>())
                    {
                        hit.transform.GetComponent<道具箱>().拾取();
                    }
            }
        }
    }

    private void 左摇杆事件()
    {
        操作.移动方向 = 摇杆事件(左摇杆_min, 左摇杆_max, ref 左摇杆触摸ID, ref 左摇杆启动, ref 左摇杆_杆, 左摇杆坐标,
            左摇杆_初始大小);
    }

    private void 右摇杆事件()
    {
        // While a UI is open the right stick is not read, so the rotation keeps its last value. A
        // zero direction also leaves it unchanged.
        var 方向 = Vector3.zero;
        if (!UI管理.是否打开UI)
        {
            方向 = 摇杆事件(右摇杆_min, 右摇杆_max, ref 右摇杆触摸ID, ref 右摇杆启动, ref 右摇杆_杆, 右摇杆坐标,
                右摇杆_初始大小);
        }

        if (方向 != Vector3.zero)
        {
            操作.旋转方向 = 物体相关处理.计算两点角度(Vector3.zero, 方向);
        }
    }

    private Vector3 摇杆事件(Vector2 min, Vector2 max, ref int 摇杆触摸ID, ref bool 摇杆启动,
        ref Transform 摇杆_杆,
        Vector3 摇杆坐标, float 摇杆大小)
    {
        测试_触摸点数.text = Input.touchCount.ToString();
        // Bounds are checked every frame, so any touch inside the square takes over the stick.
        for (var i = 0; i < Input.touchCount; i++)
        {
            var 触摸位置 = Input.touches[i].position;
            if (触摸位置.x >= min.x && 触摸位置.x <= max.x && 触摸位置.y >= min.y && 触摸位置.y <= max.y)
            {
                摇杆触摸ID = Input.touches[i].fingerId;
                摇杆启动 = true;
                break;
            }
        }

        var 触摸 = new Touch();

        // The finger is looked up by fingerId because touch indices can change between frames.
        for (var i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).fingerId == 摇杆触摸ID)
            {
                触摸 = Input.GetTouch(i);
            }
        }

        // A held touch returns a unit direction from the stick center. Any other phase releases
        // the stick, and the knob eases back to center.
        if (触摸.phase == TouchPhase.Stationary || 触摸.phase == TouchPhase.Moved || 触摸.phase == TouchPhase.Began)
        {
            if (摇杆启动)
            {
                var 目标 = (new Vector3(触摸.position.x, 触摸.position.y, 0) - 摇杆坐标).normalized;
                摇杆UI方向(摇杆_杆, 摇杆坐标, 目标, 摇杆大小,
                    Vector2.Distance(new Vector2(摇杆坐标.x, 摇杆坐标.y), 触摸.position));
                return 目标;
            }
        }
        else
        {
            摇杆启动 = false;
        }

        if (!摇杆启动)
        {
            摇杆UI方向(摇杆_杆, 摇杆坐标, Vector3.zero, 摇杆大小, 0);
        }

        return Vector3.zero;
    }

    private void 摇杆UI方向(Transform 杆, Vector3 坐标, Vector3 方向, float 最大距离, float 当前距离)
    {
        if (杆 == 左摇杆_杆)
        {
            // In the 坦克, 战机 and 战机1 modes, the left knob keeps only the vertical part of its
            // direction, and both 战机 modes also drop it when it points down. This changes only the
            // knob graphic, not the direction 摇杆事件 returns.
            switch (字典.机型[加载机型.加载机型ID].操作_模式)
            {
                case 操作模式.坦克:
                    方向 = new Vector3(0, 方向.y, 0);
                    break;
                case 操作模式.战机:
                    方向 = new Vector3(0, 方向.y, 0);
                    if (方向.y < 0)
                    {
                        方向 = Vector3.zero;
                    }

                    break;
                case 操作模式.战机1:
                    方向 = new Vector3(0, 方向.y, 0);
                    if (方向.y < 0)
                    {
                        方向 = Vector3.zero;
                    }

                    break;
            }
        }

        // The knob travels at most a third of the stick size from center. Example: with size 300,
        // a touch 150 px away moves it 100 px out, while a touch 60 px away moves it 60 px out.
        if (当前距离 >= 最大距离 / 3)
        {
            杆.position = Vector3.Lerp(杆.position, 坐标 + 方向 * 最大距离 / 3, 0.5f * Time.deltaTime * 游戏设置.标准帧率);
        }
        else
        {
            杆.position = Vector3.Lerp(杆.position, 坐标 + 方向 * 当前距离, 0.5f * Time.deltaTime * 游戏设置.标准帧率);
        }
    }
}
