using UnityEngine;

/// <summary>
/// The carrier boss's missile: flies to where its 目标 stood at launch, stops there and sends "阶段_后",
/// as 子弹_导弹 does when its flight ends.
/// </summary>
public class 子弹_空对地导弹 : 子弹飞行基础
{
    public Transform 目标;
    [SerializeField]
    float 飞行速度 = 6;

    Vector3 落点;
    bool 已落地;

    void Start()
    {
        落点 = 目标 ? 目标.position : transform.position + transform.up * 飞行速度;
        落点.z = transform.position.z;
        物体相关处理.立刻转向(transform, 落点);
    }

    void Update()
    {
        if (已落地)
        {
            return;
        }
        float 步长 = 飞行速度 * Time.deltaTime;
        if (Vector3.Distance(transform.position, 落点) <= 步长)
        {
            transform.position = 落点;
            已落地 = true;
            transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
            return;
        }
        transform.position += (落点 - transform.position).normalized * 步长;
    }
}
