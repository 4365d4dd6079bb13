/*
 * Each frame, if the player is farther than 玩家范围限制 from the world origin, pulls them back onto
 * that circle's edge.
 */
using UnityEngine;

public class 限制活动范围 : MonoBehaviour
{
    [SerializeField]
    public float 玩家范围限制 = 65f;
    [SerializeField]
    public Transform 外观;

    private void Update()
    {
        限制玩家移动();
    }

    void 限制玩家移动()
    {
        if(Vector3.Distance(玩家状态.Player.position, Vector3.zero) > 玩家范围限制)
        {
            玩家状态.Player.position = (玩家状态.Player.position - Vector3.zero).normalized * 玩家范围限制;
        }
    }
}
