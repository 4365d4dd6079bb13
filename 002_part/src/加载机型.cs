/*
 * Rebuilds the player's vehicle from the prefab that 字典.机型 holds under the static 加载机型ID. 加载
 * clears this object's children and copies the control mode. It then instantiates the prefab,
 * mirrors its box or capsule collider and Rigidbody settings onto this object, moves the prefab's
 * children here and destroys the emptied instance. Awake registers the static 脚本 reference and the
 * scene-change listener.
 */
using UnityEngine;

public class 加载机型 : MonoBehaviour
{
    public static int 加载机型ID = 1;

    public static 加载机型 脚本;

    /// <summary>
    /// Shown again on any level past 1; 加载 hides it while rebuilding. Hidden, it hears of the load through
    /// 游戏设置.切换场景事件, as the engine sends OnLevelWasLoaded to active objects only.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (level > 1)
        {
            gameObject.SetActive(true);
            return;
        }
    }

    public void 加载()
    {
        gameObject.SetActive(false);
        foreach (Transform t in transform)
        {
            Destroy(t.gameObject);
        }

        transform.position = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
        操作.操作_模式 = 字典.机型[加载机型ID].操作_模式;
        var 加载体 = Instantiate(字典.机型[加载机型ID].物体, transform.position,
            transform.rotation);
        if (transform.GetComponent<BoxCollider>())
        {
            Destroy(gameObject.GetComponent<BoxCollider>());
        }

        if (transform.GetComponent<CapsuleCollider>())
        {
            Destroy(gameObject.GetComponent<CapsuleCollider>());
        }

        if (加载体.GetComponent<BoxCollider>())
        {
            var 碰撞体 = transform.gameObject.AddComponent<BoxCollider>();
            var 尺寸 = 加载体.GetComponent<BoxCollider>().size;
            var 中心 = 加载体.GetComponent<BoxCollider>().center;
            // The copied box keeps the prefab's x/y size and center but gets a fixed depth of 6,
            // centered at z 2.5.
            碰撞体.size = new Vector3(尺寸.x, 尺寸.y, 6);
            碰撞体.center = new Vector3(中心.x, 中心.y, 2.5f);
            碰撞体.isTrigger = 加载体.GetComponent<BoxCollider>().isTrigger;
        }

        if (加载体.GetComponent<CapsuleCollider>())
        {
            var 碰撞体 = transform.gameObject.AddComponent<CapsuleCollider>();
            碰撞体.height = 加载体.GetComponent<CapsuleCollider>().height;
            碰撞体.radius = 加载体.GetComponent<CapsuleCollider>().radius;
            碰撞体.isTrigger = 加载体.GetComponent<CapsuleCollider>().isTrigger;
        }

        if (加载体.GetComponent<Rigidbody>())
        {
            var 刚体 = 加载体.GetComponent<Rigidbody>();
            // Requires this object to already carry a Rigidbody; only isKinematic and drag are
            // copied.
            transform.GetComponent<Rigidbody>().isKinematic = 刚体.isKinematic;
            transform.GetComponent<Rigidbody>().drag = 刚体.drag;
        }

        // Always takes child 0, because SetParent removes it from 加载体 and the rest shift down. The
        // local position is reapplied after the move.
        while (加载体.childCount > 0)
        {
            var 子物体 = 加载体.GetChild(0);
            var 本地坐标 = 子物体.localPosition;
            子物体.SetParent(transform);
            子物体.localPosition = 本地坐标;
        }

        Destroy(加载体.gameObject);
    }

    private void Awake()
    {
        脚本 = this;
        游戏设置.切换场景事件.AddListener(OnLevelWasLoaded);
    }
}
