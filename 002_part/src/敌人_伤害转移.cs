using UnityEngine;

public class 敌人_伤害转移 : 敌人属性
{
    /// <summary>
    /// 生命属性的转移目标
    /// </summary>
    [SerializeField]
    敌人属性 转移目标;

    /// <summary>
    /// 生命的改变
    /// </summary>
    /// <param name="参数">伤害参数</param>
    public override void 生命变化(伤害参数类 参数)
    {
        if (转移目标)
        {
            转移目标.生命变化(参数);
        }
    }
}
