using UnityEngine;

public class 道具_零件回收机 : MonoBehaviour
{
    [SerializeField]
    float 获得道具频率;

    物品掉落 掉落;

    // Start is called before the first frame update
    void Start()
    {
        掉落 = transform.GetComponent<物品掉落>();
        // The first drop comes after one period. Nothing drops if there is no 物品掉落 component.
        InvokeRepeating("获得道具", 获得道具频率, 获得道具频率);
    }

    void 获得道具()
    {
        if (掉落)
        {
            掉落.掉落();
        }
    }


}
