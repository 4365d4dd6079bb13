/*
 * Exchange machine: the player gives up one randomly chosen held item and receives the machine's
 * reward item, a limited number of times. As with the chest, one info panel, button and images are
 * shared through static fields, OnTriggerEnter makes a machine current, and the key in Update or
 * the shared button calls 交换. 交换 removes the paid item and starts 交换中, which animates, drops the
 * reward, counts down uses and then clears 正在使用.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 抽奖机 : MonoBehaviour
{
    [SerializeField]
    private 物品池类型 池;
    [SerializeField]
    private Vector2Int 使用次数区间 = new Vector2Int(3, 10);
    [SerializeField]
    private Sprite 默认需求道具图片;
    [SerializeField]
    private Transform 需求图片渲染器;
    [SerializeField]
    private SpriteRenderer 获得图片渲染器;
    [SerializeField]
    private ParticleSystem 特效;
    private static Transform 进入的物体;
    private static Transform 信息显示;
    private static Button 按钮;
    private static Image 需求Image;
    private static Image 获得Image;
    private static Transform 被动道具组;
    private int 需求道具ID;
    private int 获得道具ID;
    private int 使用次数;
    private bool 正在使用;
    private bool 是否启用;

    /// <summary>
    /// Picks the reward from the given pool; called before Start, it stops Start from drawing its
    /// own because 获得道具ID is no longer 0.
    /// </summary>
    public void 设置属性(物品池类型 池)
    {
        List<int> 数组 = 物品池.池[池];
        int 随机 = Random.Range(0, 数组.Count);
        获得道具ID = 数组[随机];
    }

    public void 设置属性(int 获得道具ID)
    {
        this.获得道具ID = 获得道具ID;
    }

    private void Start()
    {
        // Int Range excludes the upper bound, so the default (3, 10) gives 3 to 9 uses.
        使用次数 = Random.Range(使用次数区间.x, 使用次数区间.y);
        if (!信息显示)
        {
            信息显示 = GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("抽奖机信息UI");
            被动道具组 = GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("道具显示").Find("被动道具");
            按钮 = 信息显示.GetComponent<Button>();
            需求Image = 信息显示.Find("需求").GetComponent<Image>();
            获得Image = 信息显示.Find("获得").GetComponent<Image>();

            switch (游戏设置.平台)
            {
                case 发布平台.PC:
                    string 按键名 = 字典.自定义按键组[自定义按键.交互].ToString();
                    if (字典.按键名称.ContainsKey(字典.自定义按键组[自定义按键.交互]))
                    {
                        按键名 = 字典.按键名称[字典.自定义按键组[自定义按键.交互]];
                    }
                    信息显示.Find("描述").GetComponent<Text>().text = "交换(" + 按键名 + ")";
                    break;

                case 发布平台.安卓:
                    信息显示.Find("描述").GetComponent<Text>().text = "交换";
                    break;

                default:
                    break;
            }
        }

        // A 获得道具ID of 0 means no reward was set through 设置属性.
        if (获得道具ID == 0)
        {
            List<int> 数组 = 物品池.池[池];
            int 随机 = Random.Range(0, 数组.Count);
            获得道具ID = 数组[随机];
        }
        // The paid-item sprite stays hidden until an exchange runs.
        需求图片渲染器.gameObject.SetActive(false);
        获得图片渲染器.sprite = Resources.Load(字典.道具[获得道具ID].图片, typeof(Sprite)) as Sprite;
        // Every machine adds this listener to the one shared button (removed in OnDestroy), so 交换
        // checks the current machine and the 正在使用 flag.
        按钮.onClick.AddListener(交换);
        Invoke("延迟启用", 1.0f);
    }

    private void OnDestroy()
    {
        按钮.onClick.RemoveListener(交换);
    }

    private void 延迟启用()
    {
        GetComponent<Collider>().enabled = true;
    }

    public void 交换()
    {
        if (进入的物体 != transform)
        {
            return;
        }
        if (正在使用)
        {
            return;
        }
        List<int> 集合 = new List<int>();
        // Keys are copied into a list so a random index can be picked from them.
        foreach (int 道具ID in 玩家状态.玩家道具.Keys)
        {
            集合.Add(道具ID);
        }

        // A player holding no items cannot exchange, and nothing changes.
        if (集合.Count <= 0)
        {
            return;
        }

        // 正在使用 is set before the coroutine starts, so further presses or clicks return early until
        // it finishes.
        正在使用 = true;
        信息显示.localPosition = new Vector3(5000, 5000, 0);
        需求道具ID = 集合[Random.Range(0, 集合.Count)];
        string 名字 = 字典.道具[需求道具ID].Name;
        // The paid item is removed by sending 删除 with 1 to the passive-item UI entry named after
        // the item; DontRequireReceiver means no error if that entry has no 删除 method.
        被动道具组.Find(名字).SendMessage("删除", 1, SendMessageOptions.DontRequireReceiver);
        StartCoroutine(交换中());
    }

    private IEnumerator 交换中()
    {
        float 旋转速度 = 0;
        需求图片渲染器.gameObject.SetActive(true);
        需求图片渲染器.GetComponent<SpriteRenderer>().sprite = Resources.Load(字典.道具[需求道具ID].图片, typeof(Sprite)) as Sprite;
        需求图片渲染器.localPosition = new Vector3(0, 3, 0);
        特效.Play();
        // Each step adds an extra millisecond, so the spin ends a little before 3 seconds: at 60
        // frames per second a step is about 0.0177 s, giving about 170 steps instead of 180.
        for (float 计时 = 0; 计时 < 3; 计时 += (Time.deltaTime + 0.001f))
        {
            // Spin speed eases toward 360 degrees per second, closing about 5% of the gap per
            // frame at the standard frame rate.
            旋转速度 = Mathf.Lerp(旋转速度, 360, 0.05f * Time.deltaTime * 游戏设置.标准帧率);
            需求图片渲染器.RotateAround(transform.position, Vector3.forward, 旋转速度 * Time.deltaTime);
            // The paid item is pulled from 3 units above the machine toward its centre, 1% of the
            // remaining distance per step.
            需求图片渲染器.localPosition = Vector3.Lerp(需求图片渲染器.localPosition, Vector3.zero, 0.01f);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        需求图片渲染器.gameObject.SetActive(false);
        物品掉落.掉落物品(获得道具ID, transform.position, 3);
        yield return new WaitForSeconds(1f);
        // A use is counted only after the reward drops and one more second passes.
        使用次数 -= 1;
        if (使用次数 <= 0)
        {
            // Destroy takes effect at the end of the frame, so 正在使用 is still reset below.
            信息显示.localPosition = new Vector3(5000, 5000, 0);
            Destroy(gameObject);
        }
        正在使用 = false;
        yield return null;
    }

    private void Update()
    {
        if (是否启用 && 进入的物体 == transform && !正在使用)
        {
            // The panel follows the machine on screen every frame; because this skips while 正在使用,
            // the panel hidden by 交换 comes back after the exchange if the player is still inside.
            信息显示.position = Camera.main.WorldToScreenPoint(transform.position);
            if (Input.GetKeyDown(字典.自定义按键组[自定义按键.交互]))
            {
                交换();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            进入的物体 = transform;
            获得Image.overrideSprite = Resources.Load(字典.道具[获得道具ID].图片, typeof(Sprite)) as Sprite;
            // The paid item is chosen only when the exchange runs, so the panel shows a default
            // image for it.
            需求Image.overrideSprite = 默认需求道具图片;
            是否启用 = true;
            信息显示.position = Camera.main.WorldToScreenPoint(transform.position);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            是否启用 = false;
            // Only the current machine hides the shared panel on exit.
            if (进入的物体 == transform)
            {
                信息显示.localPosition = new Vector3(5000, 5000, 0);
            }
        }
    }
}
