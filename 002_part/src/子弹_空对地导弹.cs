using UnityEngine;

/// <summary>
/// 空对地导弹：飞向发射时目标所在的点，到达后停下并发出"阶段_后"
/// </summary>
public class 子弹_空对地导弹 : MonoBehaviour
{
    public Transform 目标;
    [SerializeField]
    float 飞行速度 = 6;

    Vector3 落点;
    bool 已落地 = false;

    void Start()
    {
        落点 = 目标 ? 目标.position : transform.position + transform.up * 飞行速度;
        落点 -= new Vector3(0, 0, 落点.z - transform.position.z);
    }

    void Update()
    {
        if (已落地)
        {
            return;
        }
        物体相关处理.立刻转向(transform, 落点);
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
