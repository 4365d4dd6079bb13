/*
 * Shows a floating damage or healing number on the UI canvas for a world position, then slides it
 * upward and returns it to the shared cache. Start reparents the object under a canvas container,
 * 显示 sets text, colour and size and starts the 动画 coroutine, and both 动画 and 结束 hand the transform
 * back to 物品缓存.存_普通缓存组 for reuse instead of destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class 伤害显示 : MonoBehaviour
{
    Transform par;
    [SerializeField]
    private Text t;
    [SerializeField]
    private float 显示的时间=1;
    [SerializeField]
    private float 滑动速度=1.5f;
    // Use this for initialization
    void Start()
    {
        // Walks a fixed path under the object named Canvas; every step of the path must exist for
        // the next Find call to work.
        par = GameObject.Find("Canvas").transform.Find("UI").Find("状态显示").Find("伤害显示");
        transform.SetParent(par);
        transform.localScale = Vector3.one;
    }

    public void 结束()
    {
        物品缓存.存_普通缓存组(transform);
    }

    public void 初始化()
    {
        // Detaching and reattaching to the same parent moves this object to the end of the
        // parent's children, so a reused number draws above the older ones.
        Transform 父物体 = transform.parent;
        transform.SetParent(null);
        transform.SetParent(父物体);
    }

    public void 显示(int 伤害量, 伤害参数类型 类型, Vector3 坐标)
    {
        if (伤害量 >= 0)
        {
            t.text = 伤害量.ToString();
            switch (类型)
            {
                case 伤害参数类型.普通:
                    t.color = new Color32(255, 255, 0, 255);
                    // Zero damage is shown as a word instead of 0: 抵挡 for 普通 and 免疫 for the other
                    // listed types, while an unlisted type keeps whatever colour the text already
                    // had.
                    if (伤害量 <= 0)
                    {
                        t.text = "抵挡";
                    }

                    break;

                case 伤害参数类型.爆炸:
                    t.color = new Color32(234, 92, 00, 255);
                    if (伤害量 <= 0)
                    {
                        t.text = "免疫";
                    }

                    break;

                case 伤害参数类型.脉冲:
                    t.color = new Color32(0, 0, 255, 255);
                    if (伤害量 <= 0)
                    {
                        t.text = "免疫";
                    }

                    break;

                case 伤害参数类型.生物:
                    t.color = new Color32(4, 104, 00, 255);
                    if (伤害量 <= 0)
                    {
                        t.text = "免疫";
                    }

                    break;

                case 伤害参数类型.磁性:
                    t.color = new Color32(0, 233, 226, 255);
                    if (伤害量 <= 0)
                    {
                        t.text = "免疫";
                    }

                    break;

                default:
                    break;
            }
        }
        else
        {
            // A negative amount is healing, shown as its absolute value in green.
            伤害量 = Mathf.Abs(伤害量);
            t.color = new Color32(37, 211, 32, 255);
            t.text = "<color=#25DD20>" + 伤害量 + "</color>\n ";
        }

        // Size grows with digit count after the sign is dropped: 7 gives 30, 123 gives 40, and -45
        // becomes 45 and gives 35.
        int 长度 = 伤害量.ToString().Length;
        t.fontSize = 25 + (长度 * 5);
        // Random.Range with ints excludes the upper bound, so the jitter is -30 to 29 pixels
        // across and -10 to 9 up.
        Vector3 偏移 = new Vector3(UnityEngine.Random.Range(-30, 30), UnityEngine.Random.Range(-10, 10), 0);
        transform.position = Camera.main.WorldToScreenPoint(坐标) + 偏移;
        StartCoroutine(动画(坐标));
    }

    IEnumerator 动画(Vector3 pos)
    {
        Vector3 偏移 = new Vector3(UnityEngine.Random.Range(-30, 30), UnityEngine.Random.Range(-10, 10), 0);
        float 目标 = 120;
        float 当前 = 0;
        for (float time = 0; time < 显示的时间; time += Time.deltaTime)
        {
            // 当前 eases toward 120 pixels above the point, covering 滑动速度 times deltaTime of the
            // remaining gap each frame, about 2.5% at 60 frames per second with the default 1.5.
            当前 = Mathf.Lerp(当前, 目标, 滑动速度 * Time.deltaTime);
            // The screen position is recomputed from the world point every frame, so the number
            // stays on that point while the camera moves.
            transform.position = Camera.main.WorldToScreenPoint(pos) + 偏移 + new Vector3(0, 当前, 0);
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // After 显示的时间 seconds the object goes back to the cache.
        物品缓存.存_普通缓存组(transform);
        yield return null;
    }
}
