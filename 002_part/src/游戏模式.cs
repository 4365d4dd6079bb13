/*
 * Game modes a session can run in, including a multiplayer endless mode.
 */
using UnityEngine;
    [System.Serializable]
public enum 游戏模式
{
    冒险模式, 无尽模式, 防御模式, 自定义模式, 无尽梦魇, 多人模式_无尽, 道具实验
}
