/*
 * Moves the projectile along its up axis, adding 飞行加速度 per second while below 飞行最高速度. 飞行时间 seconds
 * after start, 触发 stops a non-piercing missile and sends 阶段_后 to its components. A piercing
 * missile keeps flying.
 */
using UnityEngine;

public class 子弹_导弹 : 子弹飞行基础
{
    [SerializeField]
    float 飞行时间 = 3;

    [SerializeField]
    float 飞行加速度 = 1;
    [SerializeField]
    float 飞行速度;
    [SerializeField]
    float 飞行最高速度;

    [SerializeField]
    bool 是否穿透;

    [SerializeField]
    float 推力;

    bool 是否移动 = true; 

    bool 停止;

    void 移动()
    {
        if (飞行速度 < 飞行最高速度)
        {
            飞行速度 += 飞行加速度 * Time.deltaTime;
        }

        transform.position += transform.up * 飞行速度 * Time.deltaTime;
    }

    void Start()
    {
        Invoke("触发",飞行时间);
    }

    // Update is called once per frame
    void Update()
    {
        if (是否移动)
        {
            移动();
        }
        
    }

    void 触发()
    {
        if (!是否穿透)
        {
            是否移动 = false;
            transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
        }
    }
}
