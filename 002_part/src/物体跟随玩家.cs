/*
 * Copies the player's position onto this object each frame, whenever a player exists.
 */
using UnityEngine;

// 物体跟随玩家所在位置
public class 物体跟随玩家 : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (玩家状态.Player)
        {
            transform.position = 玩家状态.Player.position;
        }
    }
}
