/*
 * Treasure chest the player unlocks by paying materials, after which it drops items from its pools
 * and is destroyed. All chests share one info panel, button and cost text through static fields;
 * OnTriggerEnter makes a chest current in 进入的物体, and both the key in Update and the shared button
 * call 解锁, which acts only for that current chest. Hiding the panel means moving it to (5000,
 * 5000).
 */
using UnityEngine;
using UnityEngine.UI;

public class 宝箱 : MonoBehaviour
{
    [SerializeField]
    private 宝箱等级类型 类型;
    [SerializeField]
    private int 花费 = 1000;
    [SerializeField]
    private Sprite 宝箱图片;
    [SerializeField]
    private 物品池类型[] 物品池;
    private static Transform 进入的物体;
    private static Transform 信息显示;
    private static Button 按钮;
    private static Text 花费信息;
    private bool 是否启用;

    /// <summary>
    /// Takes effect only if called before Start, which loads defaults from 字典.宝箱 while 宝箱图片 is
    /// still null.
    /// </summary>
    public void 设置属性(Sprite 宝箱图片, 物品池类型[] 物品池, int 花费)
    {
        this.宝箱图片 = 宝箱图片;
        this.物品池 = 物品池;
        this.花费 = 花费;
    }

    private void Start()
    {
        // Only the first chest to start looks up the shared panel; later ones reuse the static
        // fields.
        if (!信息显示)
        {
            信息显示 = GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("宝箱信息UI");
            按钮 = 信息显示.GetComponent<Button>();
            花费信息 = 信息显示.Find("花费").GetComponent<Text>();

            switch (游戏设置.平台)
            {
                case 发布平台.PC:
                    // The key's enum name is the fallback label when 字典.按键名称 has no display name
                    // for it.
                    string 按键名 = 字典.自定义按键组[自定义按键.交互].ToString();
                    if (字典.按键名称.ContainsKey(字典.自定义按键组[自定义按键.交互]))
                    {
                        按键名 = 字典.按键名称[字典.自定义按键组[自定义按键.交互]];
                    }
                    信息显示.Find("描述").GetComponent<Text>().text = "解锁(" + 按键名 + ")";
                    break;

                case 发布平台.安卓:
                    信息显示.Find("描述").GetComponent<Text>().text = "解锁";
                    break;

                default:
                    break;
            }
        }

        if (宝箱图片 == null)
        {
            宝箱参数类 参数 = 字典.宝箱[类型];
            宝箱图片 = Resources.Load(参数.图片地址, typeof(Sprite)) as Sprite;
            物品池 = 参数.物品池组;
            // Cost varies by about ten percent: with 花费材料 1000 the offset is Random.Range(-100,
            // 100), giving 900 to 1099.
            花费 = 参数.花费材料 + UnityEngine.Random.Range(-1 * (int)(参数.花费材料 * 0.1f), (int)(参数.花费材料 * 0.1f));
        }
        if (宝箱图片)
        {
            GetComponent<SpriteRenderer>().sprite = 宝箱图片;
        }
        // Every chest adds a listener to the one shared button, and removes it in OnDestroy. 解锁 therefore
        // checks 进入的物体 so that only the current chest acts.
        按钮.onClick.AddListener(解锁);
        // Trigger events need the collider, which is switched on one second after Start.
        Invoke("延迟启用", 1.0f);
    }

    private void 延迟启用()
    {
        GetComponent<Collider>().enabled = true;
    }

    private void Update()
    {
        if (是否启用 && 进入的物体 == transform)
        {
            if (Input.GetKeyDown(字典.自定义按键组[自定义按键.交互]))
            {
                解锁();
            }
        }
    }

    public void 解锁()
    {
        if (进入的物体 != transform)
        {
            return;
        }
        // Without enough materials nothing changes and the panel stays up.
        if ((int)玩家状态.材料 < 花费)
        {
            return;
        }
        玩家状态.材料变化(-花费);
        是否启用 = false;
        // Clearing 进入的物体 makes any further key press or click before destruction return early.
        进入的物体 = null;
        信息显示.localPosition = new Vector3(5000, 5000, 0);
        for (int g = 0; g < 物品池.Length; g++)
        {
            物品掉落.掉落物品(物品池[g], transform.position, 3);
        }
        Destroy(gameObject, 0.1f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            进入的物体 = transform;
            花费信息.text = 花费.ToString();
            是否启用 = true;
            信息显示.position = Camera.main.WorldToScreenPoint(transform.position);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            是否启用 = false;
            // Only the current chest hides the panel, so leaving an older chest does not hide a
            // newer chest's panel.
            if (进入的物体 == transform)
            {
                信息显示.localPosition = new Vector3(5000, 5000, 0);
            }
        }
    }

    private void OnDestroy()
    {
        按钮.onClick.RemoveListener(解锁);
        if (进入的物体 != null && 信息显示 != null && 进入的物体 == transform)
        {
            信息显示.localPosition = new Vector3(5000, 5000, 0);
        }
    }
}
