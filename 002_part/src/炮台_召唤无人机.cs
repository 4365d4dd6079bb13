/*
 * Summons 召唤物 through 攻击方式_召唤 on 初始化 and deletes the summons on destroy, which needs 初始化 to have
 * run.
 */
using System.Collections.Generic;
using UnityEngine;

public class 炮台_召唤无人机 : 炮台基础
{
    [SerializeField] Transform[] 召唤物;
    List<Transform> 召唤列表 = new List<Transform>();

    攻击方式_召唤 攻击;
    public new void 初始化()
    {
        攻击 = new 攻击方式_召唤(召唤物, transform, 阵营);
        StartCoroutine(攻击.召唤_全部());

    }
    private void OnDestroy()
    {
        攻击.删除召唤物();
    }
}
