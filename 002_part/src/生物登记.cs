/*
 * Registers a creature in 生物登记表 on Start under its inspector type, using its own transform when 物体
 * is unset, and unregisters it when either death method is called.
 */
using UnityEngine;

// 生物登记
// 用于在地图上自动登记生物信息，包括：敌人、友方、建筑
public class 生物登记 : MonoBehaviour{
    public Sprite UI展示图片;
    [SerializeField]
    private 生物类型 类型;
    [SerializeField]
    private Transform 物体;
    void Start()
    {
        if (物体 == null)
        {
            物体 = transform;
        }
        生物登记表.登记(类型, 物体);
    }

    // 敌人死亡
    public void 敌人死亡()
    {
        生物登记表.注销(类型, 物体);
    }
    // 友方死亡
    public void 友方死亡()
    {
        生物登记表.注销(类型, 物体);
    }

    void Update()
    {

    }
}
