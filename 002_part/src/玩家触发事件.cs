/*
 * Start makes sure a SphereCollider exists, sets its radius to 半径 and its centre 5 along z, and
 * tags the object 触发区; 进入触发区 runs the inherited 敌人死亡.
 */
using UnityEngine;

// 用于监听玩家是否碰触指定区域并触发其事件
public class 玩家触发事件 : 敌人死亡后
{
    //碰撞感应体
    [SerializeField]
    private float 半径;
    void Start()
    {
        //检测碰撞体是否存在，不存在则自动创建
        if (!transform.GetComponent<SphereCollider>())
        {
            gameObject.AddComponent<SphereCollider>();
        }
        SphereCollider 感应体 = transform.GetComponent<SphereCollider>();
        感应体.radius = 半径;
        感应体.center = new Vector3(0, 0, 5);
        transform.tag = "触发区";
    }

    public void 进入触发区()
    {
        敌人死亡();
    }
}
