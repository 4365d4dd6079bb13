/*
 * Shared shape of an achievement: name, allowed modes, and reward method 成就效果.
 */
using UnityEngine;

public abstract class 成就基础 : MonoBehaviour
{
    public 成就类.成就名称类型 成就名;
    public 游戏模式[] 适用游戏模式;
    public abstract void 成就效果();
}
