/*
 * Sends 函数名 to 物体 as a message, and ignores objects that have no receiver.
 */
using UnityEngine;

/// <summary>
/// 在物体上按名称运行一个函数
/// </summary>
[System.Serializable]
public class 敌人死亡后_运行物体指定函数
{
    public Transform 物体;
    public string 函数名;

    public void 运行()
    {
        物体.SendMessage(函数名, SendMessageOptions.DontRequireReceiver);
    }
}
