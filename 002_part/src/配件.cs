/*
 * Pickup that reacts when it touches a 武器槽 whose 部位 matches its own. It instantiates its item's
 * prefab into the slot in place of the slot's first child, calls 下道具.已安装 and destroys itself. 设置ID
 * must run first; until then ID is 0 and the part is 攻击A.
 */
using UnityEngine;
using UnityEngine.UI;

public class 配件 : MonoBehaviour
{
    配件部位 安装部位 = 配件部位.攻击A;
    int ID;
    // Use this for initialization
    void Start()
    {


    }

    public void 设置ID(int ID)
    {
        this.ID = ID;
        安装部位 = 字典.道具[ID].部位;
        this.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite = (Resources.Load(字典.道具[ID].图片, typeof(Sprite)) as Sprite);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "武器槽" && other.transform.GetComponent<武器槽>() && other.transform.GetComponent<武器槽>().部位 == 安装部位)
        {
            设置武器槽(other.transform);
        }
    }

    void 设置武器槽(Transform 槽物体)
    {

        Transform 武器 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform)) as Transform);
        if (槽物体.childCount > 0)
        {
            Destroy(槽物体.GetChild(0).gameObject);
        }
        Vector3 size = 武器.localScale;
        武器.SetParent(槽物体);
        武器.localScale = size;
        武器.localPosition = Vector3.zero;
        武器.eulerAngles = 槽物体.eulerAngles;
        武器.SendMessage("初始化");
        下道具.已安装();
        Destroy(this.gameObject);
    }
}
