/*
 * On Start, picks the layout under 技能栏 that matches the platform. It then creates one hidden skill
 * button per layout child, placed on that child and bound to the key at the same index in 按键组. The
 * static list 技能按键 holds these buttons. 获取技能按键 hands them out and activates the one it returns:
 * index 0 for the first ship skill, otherwise the first inactive button after index 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class 技能列表 : MonoBehaviour {

	[SerializeField] Transform 技能栏;
	[SerializeField] Transform 技能按键样式;
	public static List<Transform> 技能按键 = new List<Transform> ();
    /// <summary>
    /// Slot i is bound to element i, so a layout with more than ten children would index past this
    /// array.
    /// </summary>
    public static KeyCode[] 按键组 = new KeyCode[] { KeyCode.Space, KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4, KeyCode.Alpha5, KeyCode.Alpha6, KeyCode.Alpha7, KeyCode.Alpha8, KeyCode.Alpha9 };

    Transform 列表;

    public static Transform 获取技能按键(技能按键类型 类型)
    {
        Transform 技能按键 = null;
        switch (类型)
        {
            case 技能按键类型.机型技能一:
                技能按键 = 技能列表.技能按键[0];
                break;
            case 技能按键类型.其他:
                for (int i = 1; i < 技能列表.技能按键.Count; i++)
                {
                    if (!技能列表.技能按键[i].gameObject.activeInHierarchy)
                    {
                        技能按键 = 技能列表.技能按键[i];
                        break;
                    }
                }
                break;
        }
        技能按键.gameObject.SetActive(true);
        return 技能按键;
    }

    void Start ()
    {
        switch (游戏设置.平台)
        {
            case 发布平台.PC:
                列表 = 技能栏.Find("列表_PC");
                break;
            case 发布平台.安卓:
                列表 = 技能栏.Find("列表_安卓");
                break;
        }

        // The static list is replaced on each Start, which drops buttons created for an earlier
        // scene.
        技能按键 = new List<Transform>();
        for (int i = 0; i < 列表.childCount; i++)
        {
            Transform 标签 = Instantiate(技能按键样式);
            技能列表.技能按键.Add(标签);
            标签.SetParent(transform);
            标签.localScale = Vector3.one;
            标签.GetComponent<技能按钮>().按键 = 按键组[i];
            标签.position = 列表.GetChild(i).position;
            // Buttons start hidden because 获取技能按键 treats an inactive button as a free slot.
            标签.gameObject.SetActive(false);
        }
    }

    private void _Start ()
    {
      
    }
}
