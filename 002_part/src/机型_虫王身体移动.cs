/*
 * Makes each chain segment chase its 上级. When farther than 保持距离, it steps along its own up, scaled
 * by 操作.当前速度, and turns to face the leader. Beyond twice that distance it jumps halfway to the
 * leader. Its collider mirrors whether the player's collider is enabled.
 */
using UnityEngine;

public class 机型_虫王身体移动 : MonoBehaviour
{
    [HideInInspector]public Transform 上级;
    
    [SerializeField] private float 保持距离;
    private Collider 自身碰撞器;
    private Collider 玩家碰撞器;
    void Start()
    {
        玩家碰撞器 = 玩家状态.Player.GetComponent<Collider>();
        自身碰撞器 = transform.GetComponent<Collider>();
        // The player tag is applied only after a one-second delay.
        Invoke("设置tag", 1);
    }

    void 设置tag()
    {
        transform.tag = 可交互物体标签.Player.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        // Mirroring the player collider means the segments lose collision whenever the player
        // does.
        自身碰撞器.enabled = 玩家碰撞器.enabled;
        移动_身体();
    }

    private void 移动_身体()
    {
        if (上级 == null)
        {
            return;
        }

        Vector3 上一节身体 = 上级.position;
        float 距离 = Vector3.Distance(transform.position, 上一节身体);

        if (距离 > 保持距离)
        {
            // 数值取值倍率 gives a factor from 0 and 0.9 × 保持距离 at the current distance.
            transform.position += transform.up*物体相关处理.数值取值倍率(0, 保持距离 * 0.9f, 距离,false) * 操作.当前速度* Time.deltaTime;
            物体相关处理.立刻转向(transform, 上一节身体);
        }
        if (距离 > 保持距离*2)
        {
            // With 保持距离 1 and a distance of 3, this moves halfway, leaving 1.5.
            transform.position = Vector3.Lerp(transform.position, 上级.position, 0.5f);
        }
    }
}
