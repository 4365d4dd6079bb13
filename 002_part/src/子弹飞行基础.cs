using UnityEngine;

/// <summary>
/// Base of the flying bullets: on touching something its side may hit, it damages and pushes it, then
/// ends unless it pierces. It is removed after 生命时间 seconds.
/// </summary>
public class 子弹飞行基础 : 子弹属性
{
    /// <summary>
    /// Seconds the bullet lives.
    /// </summary>
    public float 生命时间 = 5;
    [SerializeField] protected float 击中推力;
    [SerializeField] protected bool 穿透;

    /// <summary>
    /// Subclasses keep Start and Update for themselves, so the set-up is done here.
    /// </summary>
    protected virtual void Awake()
    {
        Destroy(gameObject, 生命时间);
    }

    protected void OnTriggerEnter(Collider other)
    {
        if (判断攻击(other.transform) == null)
        {
            return;
        }
        判断攻击(other.transform, transform.position, 击中推力);
        if (!穿透)
        {
            Destroy(gameObject);
        }
    }
}
