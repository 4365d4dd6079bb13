/*
 * Queues short system messages and shows them as timed items in a list. 添加消息 appends a text with a
 * lifetime (5 s by default). Each Update clones the template for at most one queued message,
 * oldest first, and schedules it for destruction after its time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 系统消息
{
    public string str;
    public float time;


    public 系统消息(string str,float time)
    {
        this.str = str;
        this.time = time;
    }
}


public class 系统消息面板 : MonoBehaviour
{
    public static 系统消息面板 脚本;

    [SerializeField]
    private Transform 样板;
    [SerializeField]
    private Transform 列表;

    List<系统消息> 消息 = new List<系统消息>();

    public void 添加消息(string str,float time = 5)
    {
        消息.Add(new 系统消息(str,time));
    }

    void 处理消息()
    {
       if(消息.Count > 0)
        {
            Transform 消息物体 = Instantiate(样板);
            消息物体.gameObject.SetActive(true);
            消息物体.SetParent(列表);
            消息物体.position = Vector3.zero;
            消息物体.localScale = Vector3.one;
            消息物体.Find("Text").GetComponent<Text>().text = 消息[0].str;
            Destroy(消息物体.gameObject, 消息[0].time);
            消息.RemoveAt(0);

        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The handle is assigned in Start, so it stays null until this component's Start has run.
        脚本 = this;
    }

    // Update is called once per frame
    void Update()
    {
        处理消息();
    }
}
