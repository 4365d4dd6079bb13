/*
 * Chip components that, once 初始化 is called, re-register their 参数 with the parent 武器槽 every 属性刷新频率
 * seconds; 炮台攻击事件 only pairs a turret with a bullet.
 */
using UnityEngine;

public class 炮台攻击事件
{
    public Transform 炮台;
    public Transform 子弹;

    public 炮台攻击事件(Transform 炮台, Transform 子弹)
    {
        this.炮台 = 炮台;
        this.子弹 = 子弹;
    }
}

public class 炮台升级芯片_基础 : MonoBehaviour
{
    [SerializeField]
    protected 芯片强化参数 参数;

    protected 武器槽 槽;

    // 挂载后初始化
    public void 初始化()
    {
        槽 = transform.parent.GetComponent<武器槽>();
        InvokeRepeating("属性提升", 0, 游戏设置.属性刷新频率);
    }

    private void 属性提升()
    {
        槽.芯片注册(transform, 参数);
    }

    // 事件控制
    protected void 事件()
    {

    }
}
