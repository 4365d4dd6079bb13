/*
 * Each frame casts a ray from the mouse through the main camera. On a left-button press over an
 * object tagged 道具箱, it hands that box's 属性() to this object's 玩家属性.获得道具 and destroys the box only
 * when that returns true.
 */
using UnityEngine;

public class 拾取武器 : MonoBehaviour
{
    private Transform 目标;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        射线();
    }

    private void 移动()
    {
        if (目标 == null)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            目标 = null;
        }

        var 地图坐标 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Subtracting the z component places the dragged target on the z = 0 plane.
        目标.position = 地图坐标 - new Vector3(0, 0, 地图坐标.z);
    }

    private void 射线()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),
            out hit))
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (hit.transform.tag == "道具箱")
                {
                    var 属性 = hit.transform.GetComponent<道具箱>().属性();
                    if (transform.GetComponent<玩家属性>().获得道具(属性))
                    {
                        Destroy(hit.transform.gameObject);
                    }
                }
            }
        }
    }
}
