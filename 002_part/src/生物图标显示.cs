/*
 * Gives a creature a screen-space icon with a health bar under a fixed Canvas path. Awake builds
 * the icon and takes the sprite, type and maximum health from 敌人属性 when it is present. Each frame
 * the icon follows the creature. Off screen it is pinned to the nearest screen edge with its edge
 * marker shown, and its scale shrinks with camera distance. The icon is destroyed by 敌人死亡 or when
 * this component is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class 生物图标显示 : MonoBehaviour
{
    [SerializeField]
    private float 最大距离 = 100;

    [SerializeField]
    private 图标显示类型 类型;
    [SerializeField]
    private Sprite 图片;
    public Transform 生物图标样式;

    private Transform 图标UI;
    private Image 图标;
    private Image 血量;

    private 敌人属性 属性;
    float 最大血量 = 0;

    private void Awake()
    {
        if (transform.GetComponent<敌人属性>())
        {
            属性 = transform.GetComponent<敌人属性>();
        }

        if (生物图标样式)
        {
            图标UI = Instantiate(生物图标样式);
        }
        else
        {
            // Without an assigned prefab, the icon is loaded from Resources at UI/生物图标显示.
            图标UI = (Instantiate(Resources.Load("UI/生物图标显示")) as GameObject).transform;
        }

        // This requires Canvas/UI/状态显示/生物图标显示 to exist in the scene.
        图标UI.SetParent(GameObject.Find("Canvas").transform.Find("UI").Find("状态显示").Find("生物图标显示"));

        图标 = 图标UI.Find("遮罩").Find("图标").GetComponent<Image>();

        if (属性)
        {
            // The current health is replaced next by the maximum health, so the bar's full value
            // is 最大生命.
            最大血量 = 属性.生命;

            if (属性.图标)
            {
                图片 = 属性.图标;
            }
            类型 = 属性.图标类型;

            设置最大血量(ref 属性.最大生命);
        }

        血量 = 图标UI.Find("血量").GetComponent<Image>();

        // Boss and friendly icons get red and blue bars, and other types keep the prefab's colour.
        switch (类型)
        {
            default:
                break;
            case 图标显示类型.Boss图标:
                血量.color = new Color32(0xfd, 0x3a, 0x3a, 200);
                break;
            case 图标显示类型.友方图标:
                血量.color = new Color32(0x77, 0xb9, 0xff, 200);
                break;
        }

        图标.overrideSprite = 图片;

        调整大小();
    }

    void 设置最大血量(ref int 最大生命)
    {
        最大血量 = 最大生命;
    }

    // Update is called once per frame
    void Update()
    {
        图标UI.gameObject.SetActive(!UI管理.是否打开UI);

        if (属性)
        {
            // 最大血量 is a float, so the division isn't truncated. Health 30 of 120 gives 0.25.
            血量.fillAmount = 属性.生命 / 最大血量;
        }
        else
        {
            血量.fillAmount = 0;
        }

        位置调整();
    }

    public void 敌人死亡()
    {
        Destroy(图标UI.gameObject);
    }

    private void 位置调整()
    {
        float 显示宽度 = Screen.width;
        float 显示高度 = Screen.height;

        Vector3 屏幕坐标 = Camera.main.WorldToScreenPoint(transform.position);

        // Only off-screen positions are rescaled and moved to the edge.
        if (屏幕坐标.x > 显示宽度 || 屏幕坐标.x < 0 || 屏幕坐标.y > 显示高度 || 屏幕坐标.y < 0)
        {
            调整大小();
            Vector3 中心坐标 = 屏幕坐标 - new Vector3(显示宽度, 显示高度) / 2;
            中心坐标 = new Vector3(中心坐标.x, 中心坐标.y, 0);

            Vector3 单位 = 中心坐标.normalized;
            Vector3 中心坐标比 = new Vector3(显示宽度, 显示高度, 0).normalized;
            Vector3 移动坐标 = Vector3.zero;

            // The direction is compared with the screen diagonal to choose the edge it crosses. On
            // 1920x1080 the diagonal is (0.87, 0.49), so a point at (3000, 540) has direction (1,
            // 0) and is placed at (1890, 540), 30 px inside the right edge.
            if (单位.x > 中心坐标比.x)
            {
                移动坐标 = new Vector3(显示宽度 - 30, 中心坐标.y * (显示宽度 / 2 / Mathf.Abs(中心坐标.x)) + 显示高度 / 2);

            }
            else if (单位.x < -中心坐标比.x)
            {
                移动坐标 = new Vector3(30, 中心坐标.y * (显示宽度 / 2 / Mathf.Abs(中心坐标.x)) + 显示高度 / 2);
            }
            else if (单位.y > 中心坐标比.y)
            {
                移动坐标 = new Vector3(中心坐标.x * (显示高度 / 2 / Mathf.Abs(中心坐标.y)) + 显示宽度 / 2, 显示高度 - 30);
            }
            else
            {
                移动坐标 = new Vector3(中心坐标.x * (显示高度 / 2 / Mathf.Abs(中心坐标.y)) + 显示宽度 / 2, 30);
            }

            图标UI.position = 移动坐标;
            图标.gameObject.SetActive(true);

        }
        else
        {
            图标UI.position = 屏幕坐标;
            图标.gameObject.SetActive(false);
        }
    }

    void 调整大小()
    {
        float 距离 = Vector3.Distance(transform.position, Camera.main.transform.position);

        // With 最大距离 = 100, a distance of 50 gives scale 0.5. At 80 or more, including past 100,
        // the scale is clamped to 0.2.
        float 比例 = 1 - 距离 / 最大距离;

        if (比例 < 0.2f)
        {
            比例 = 0.2f;
        }

        图标UI.localScale = Vector3.one * 比例;
    }

    private void OnDestroy()
    {
        if (图标UI != null)
        {
            Destroy(图标UI.gameObject);
        }
    }

}
