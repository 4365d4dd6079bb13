/*
 * On start, gives every listed renderer one tint for player-side mines and another for all other
 * mines.
 */
using UnityEngine;

public class 子弹_地雷 : 子弹飞行_推力
{
    [SerializeField]
    SpriteRenderer[] 需要修改颜色的渲染器;


    private void Start()
    {
        Color color = new Color32(255, 087, 073, 100);

        if (伤害参数.阵营 == 阵营.Player)
        {
            color = new Color32(119, 255, 74, 100);
        }

        for (int i = 0; i < 需要修改颜色的渲染器.Length; i++)
        {
            需要修改颜色的渲染器[i].color = color;
        }
    }
}
