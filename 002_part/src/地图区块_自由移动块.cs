/*
 * Turns this object into a trigger volume with a kinematic, gravity-free Rigidbody, adding a
 * Rigidbody or BoxCollider when either is missing. 进入区块 and 离开区块 update the shared 地图边界限制.是否超出地图
 * flag.
 */
using UnityEngine;

public class 地图区块_自由移动块 : MonoBehaviour
{
    static Transform 所在区块;
    
    void Start()
    {

        Rigidbody rigidbody;

        if (transform.GetComponent<Rigidbody>())
        {
            rigidbody = transform.GetComponent<Rigidbody>();
        }
        else
        {
            rigidbody = transform.gameObject.AddComponent<Rigidbody>();
        }

        if (transform.GetComponent<Collider>())
        {
            transform.GetComponent<Collider>().isTrigger = true;
        }
        else
        {
            gameObject.AddComponent<BoxCollider>();
            transform.GetComponent<Collider>().isTrigger = true;
        }

        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
    }

    public void 进入区块()
    {
        地图边界限制.是否超出地图 = false;
        所在区块 = transform;
    }
    public void 离开区块()
    {
        // Only the block entered last raises the flag, so leaving an older overlapping block does
        // nothing.
        if (所在区块 == transform)
            地图边界限制.是否超出地图 = true;
    }
}
