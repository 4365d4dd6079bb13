/*
 * Trigger sphere that pushes tagged objects that have a Rigidbody away from its centre. The push
 * strength is fixed, random or weakened by distance, and the sphere acts only during its first 0.1
 * seconds.
 */
using UnityEngine;


public class 触发物体_推力 : 触发检测物体基础
{
    public enum 推力方式
    {
        距离减弱,
        固定推力,
        随机推力
    }
    [SerializeField]
    推力方式 方式;

    [SerializeField]
    Vector2 推力;


    [SerializeField]
    float 触发范围;
    // Use this for initialization
    void Start()
    {
        Rigidbody rigidbody = this.transform.GetComponent<Rigidbody>();
        if (!rigidbody)
        {
            rigidbody = this.gameObject.AddComponent<Rigidbody>();
        }
        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;

        SphereCollider collider = this.transform.GetComponent<SphereCollider>();
        if (!collider)
        {
            collider = this.gameObject.AddComponent<SphereCollider>();

            collider.radius = 触发范围;
        }
        else
        {
            // An existing SphereCollider's radius becomes the range used by the distance falloff.
            触发范围 = collider.radius;
        }

        collider.isTrigger = true;
        // Sorting makes x the minimum and y the maximum, which the random range and the falloff
        // rely on.
        if (推力.y < 推力.x)
        {
            float 较小值 = 推力.y;
            推力.y = 推力.x;
            推力.x = 较小值;
        }
        // The collider is disabled after 0.1 s, so only objects that enter just after spawn are
        // pushed.
        Invoke("关闭触发器", 0.1f);
    }
    void 关闭触发器()
    {
        this.transform.GetComponent<Collider>().enabled = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (触发判断(other.transform))
        {
            处理(other.transform);
        }
    }
    void 处理(Transform 物体)
    {
        Rigidbody 本体 = 物体.GetComponent<Rigidbody>();
        if (!本体)
        {
            return;
        }
        float 力 = 0;
        switch (方式)
        {
            case 推力方式.固定推力:
                力 = 推力.x;
                break;
            case 推力方式.距离减弱:
                力 = 推力.y;
                float 距离 = Vector3.Distance(this.transform.position, 物体.position);
                // Force falls linearly from y at the centre to x at the edge. Example: x=2, y=10,
                // distance 2 of range 4 gives 6.
                力 -= (推力.y - 推力.x) * (距离 / 触发范围);
                break;
            case 推力方式.随机推力:
                力 = Random.Range(推力.x, 推力.y);
                break;
        }
        // Speed is added directly along the outward direction; an object exactly at the centre
        // gets a zero direction and no push.
        本体.velocity += (物体.position - this.transform.position).normalized * 力;
    }
}
