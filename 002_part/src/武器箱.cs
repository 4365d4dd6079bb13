/*
 * When a collider tagged 武器槽 enters, the box moves its first child into that slot in place of the
 * slot's first child. It then scales the child to cancel the box's x scale, enables auto-targeting
 * and destroys itself.
 */
using UnityEngine;

public class 武器箱 : MonoBehaviour
{

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "武器槽")
        {
            设置武器槽(other.transform);
        }
    }

    void 设置武器槽(Transform 槽物体)
    {

        Transform 武器 = this.transform.GetChild(0);//从武器箱获取一个子物体(主要是ID)
        if (槽物体.childCount > 0)
        {

            Destroy(槽物体.GetChild(0).gameObject);
        }
        武器.localScale = Vector3.one * 1 / this.transform.localScale.x;
        武器.SetParent(槽物体);
        武器.localPosition = Vector3.zero;
        武器.GetComponent<自动寻敌>().enabled = true;
        Destroy(this.gameObject);
    }
}
