/*
 * Inspector record listing the objects affected for a given game mode, together with the state to
 * set on them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public struct 模式激活UI
{
    public 游戏模式 模式;
    public List<GameObject> 影响物体;
    public bool 状态;
}
