/*
 * An enemy-attribute component whose Start and Update add no behaviour.
 */
using UnityEngine;

public class 建筑属性 : 敌人属性
{
    void Start()
    {
    }

    void Update()
    {
        
    }
}
