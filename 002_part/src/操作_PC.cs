/*
 * Turns keyboard and mouse input into player movement and aim on the PC build, and destroys itself
 * on other platforms. In 键盘_鼠标 mode it writes three values: the normalized WASD direction to
 * 操作.移动方向, the angle from player to cursor to 操作.旋转方向, and the player–cursor midpoint to
 * 摄像机.摄像机方向. In 键盘 mode it moves the player transform directly with rotate-and-thrust steering.
 * Item boxes on layer 12 are picked up by left-click in either mode.
 */
using UnityEngine;

public class 操作_PC : MonoBehaviour
{
    public enum 操作模式
    {
        键盘,
        键盘_鼠标
    }

    [SerializeField] private float 角速度 = 360;

    [SerializeField] private 操作模式 模式 = 操作模式.键盘_鼠标;
    [SerializeField] private Transform 主摄像机;
    private Transform player;
    private float 朝向角度;
    private float 前进速度;

    // Use this for initialization
    private void Start()
    {
        if (游戏设置.平台 != 发布平台.PC)
        {
            Destroy(gameObject);
        }

        player = 玩家状态.Player;
    }

    // Update is called once per frame
    private void Update()
    {
        switch (模式)
        {
            case 操作模式.键盘:
                操作_模式一();
                摄像机_模式一();
                break;
            case 操作模式.键盘_鼠标:
                操作_模式二();
                摄像机_模式二();
                摄像机缩放();
                break;
        }

        拾取物品();
    }

    private void 拾取物品()
    {
        RaycastHit hit;
        // The ray starts at the cursor's world point and runs along +z for 20 units, hitting only
        // layer 12.
        if (Physics.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, out hit, 20,
            1 << 12))
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (hit.transform.GetComponent<道具箱>())
                {
                    hit.transform.GetComponent<道具箱>().拾取();
                }
            }
        }
    }

    private void 操作_模式二()
    {
        float X = 0;
        float Y = 0;
        // W wins over S, and A over D, when both are held. Normalizing keeps diagonal movement at
        // length 1.
        if (Input.GetKey(KeyCode.W))
        {
            Y = 1;
        }
        else if (Input.GetKey(KeyCode.S))
        {
            Y = -1;
        }

        if (Input.GetKey(KeyCode.A))
        {
            X = -1;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            X = 1;
        }

        操作.移动方向 = new Vector3(X, Y, 0).normalized;
        操作.旋转方向 = 物体相关处理.计算两点角度(Camera.main.WorldToScreenPoint(玩家状态.Player.position), Input.mousePosition);
    }

    private void 操作_模式一()
    {
        player.eulerAngles = new Vector3(0, 0, 朝向角度);
        if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
        {
            // With no throttle, speed decays by its own value per second. It is clamped to ±10% of
            // 玩家状态.移动速度 and added each frame along player.up.
            前进速度 -= 前进速度 * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.W))
        {
            前进速度 += Time.deltaTime * 玩家状态.移动速度 / 10;
        }

        if (Input.GetKey(KeyCode.S))
        {
            前进速度 -= Time.deltaTime * 玩家状态.移动速度 / 10;
        }

        if (Input.GetKey(KeyCode.A))
        {
            朝向角度 += Time.deltaTime * 角速度;
        }

        if (Input.GetKey(KeyCode.D))
        {
            朝向角度 -= Time.deltaTime * 角速度;
        }

        if (前进速度 > 玩家状态.移动速度 * 0.1f) 前进速度 = 玩家状态.移动速度 * 0.1f;
        if (前进速度 < -玩家状态.移动速度 * 0.1f) 前进速度 = -玩家状态.移动速度 * 0.1f;
        player.position += player.up * 前进速度;
    }

    private void 摄像机_模式一()
    {
    }

    private void 摄像机_模式二()
    {
        var 玩家位置 = 玩家状态.Player.position;
        var 鼠标位置 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Averaging the player and cursor positions puts the camera target at their midpoint, at
        // the camera's own depth.
        摄像机.摄像机方向 = new Vector3(玩家位置.x + 鼠标位置.x, 玩家位置.y + 鼠标位置.y, 0) / 2 + new Vector3(0, 0, 主摄像机.position.z);
    }

    private void 摄像机缩放()
    {
    }
}
