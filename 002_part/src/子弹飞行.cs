using UnityEngine;

/// <summary>
/// Straight bullet: flies along its up axis at 速度, which grows by 加速度 per second up to 最大速度.
/// </summary>
public class 子弹飞行 : 子弹飞行基础
{
    [SerializeField] protected float 速度 = 10;
    [SerializeField] protected float 加速度;
    [SerializeField] protected float 最大速度 = 20;

    protected void Update()
    {
        if (速度 < 最大速度)
        {
            速度 += 加速度 * Time.deltaTime;
        }
        transform.position += transform.up * 速度 * Time.deltaTime;
    }
}
