/*
 * Spawns each prefab in 召唤 at the 发射器's position and rotation, one at a time, after 开始召唤 starts
 * the coroutine. Each spawned unit gets the faction through a "初始化" message, takes the 发射器's world
 * scale, and is tracked in 召唤物 so that 删除召唤物 can destroy it later. Each spawn also sends "播放" to
 * the 发射器.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 攻击方式_召唤 : 攻击方式
{
    public 阵营 阵营;
    public Transform 发射器;
    public Transform[] 召唤;
    List<Transform> 召唤物 = new List<Transform>();
    public 攻击方式_召唤(Transform[] 召唤, Transform 发射器,阵营 阵营)
    {
        this.召唤 = 召唤;
        this.发射器 = 发射器;
        this.阵营 = 阵营;
    }

    public void 开始召唤()
    {
        StartCoroutine(召唤_全部());
    }
    public IEnumerator 召唤_全部()
    {
        // Waits 0.1 s before the first spawn, then 1 s after each one, so three prefabs finish
        // after about 3.1 s.
        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < 召唤.Length; i++)
        {
            召唤_单次(召唤[i]);
            yield return new WaitForSeconds(1f);
        }

        yield return null;
    }
    public void 召唤_单次(Transform 召唤)
    {
        Transform 单位 = GameObject.Instantiate(召唤, 发射器.position, 发射器.rotation);
        播放音效(发射器);
        召唤物.Add(单位);
        单位.SendMessage("初始化", 阵营);
        单位.localScale = 发射器.lossyScale;
    }

    public void 删除召唤物()
    {
        for (int i = 0; i < 召唤物.Count; i++)
        {
            Transform 某召唤物 = 召唤物[i];
            // Units already destroyed elsewhere compare equal to null in Unity and are skipped;
            // the list itself is not cleared.
            if (某召唤物 != null)
                GameObject.Destroy(某召唤物.gameObject);
        }
    }

    void 播放音效(Transform 播放器)
    {
        播放器.SendMessage("播放", SendMessageOptions.DontRequireReceiver);
    }
}
