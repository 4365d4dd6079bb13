using UnityEngine;
/// <summary>
/// 挂在地图区块的中心点并从中心点开始刷新物体
/// 可以设置范围，生成物体的数量、类型，生成物体的间隔
/// </summary>
public class 地图区块_怪物刷新 : 敌人刷新_条件
{
    [SerializeField]
    private 区块敌人持续刷新刷新[] 持续刷新;

    void Start()
    {
        // Placement and spawning come from 敌人刷新_条件; the block's continuous groups go to 敌人刷新_区块持续刷新
        // under the block's name.
        base.Start();
        敌人刷新_区块持续刷新.添加区块持续刷新敌人(name, 持续刷新);
    }

    // Update is called once per frame
    void Update()
    {

    }



}
