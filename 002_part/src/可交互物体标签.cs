/*
 * Tags for objects that can interact, split by side for units, bullets and shields, plus item
 * boxes and weapon slots.
 */
using UnityEngine;

public enum 可交互物体标签
{
    Player,
    敌人,
    友方,
    建筑,
    敌人子弹,
    友方子弹,
    敌人护盾,
    友方护盾,
    道具箱,
    武器槽
}
