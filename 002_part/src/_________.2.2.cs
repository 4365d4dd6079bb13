using UnityEngine;
/// <summary>
/// 挂在地图区块的中心点并从中心点开始刷新物体
/// 可以设置范围，生成物体的数量、类型，生成物体的间隔
/// </summary>
public class 地图区块_怪物刷新 : 敌人刷新_条件
{
    void Start()
    {
        // Placement and spawning come from 敌人刷新_条件; this class only adds the zone-centre role.
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {

    }



}
