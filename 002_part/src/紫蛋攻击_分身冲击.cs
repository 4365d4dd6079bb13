/*
 * Makes a clone sprite start fully transparent and fade its alpha up by 0.8 per second. Once it
 * reaches 0.8 it swaps to 阴影材质, and after a random delay it slides along its local up axis until
 * it is destroyed at 生命周期.
 */
using UnityEngine;

public class 紫蛋攻击_分身冲击 : MonoBehaviour
{
    [SerializeField] Material 默认材质;
    [SerializeField] Material 阴影材质;
    [SerializeField] float 移动速度;
    [SerializeField] float 生命周期;
    [SerializeField] Vector2 行动延迟区间;
    [SerializeField] SpriteRenderer SR;

    float 行动延迟;

    private void Start()
    {
        SR.material = 默认材质;
        Color color = SR.color;
        color.a = 0f;
        SR.color = color;
        行动延迟 = UnityEngine.Random.Range(行动延迟区间.x, 行动延迟区间.y);
        Destroy(gameObject, 生命周期);
    }

    /// <summary>
    /// Starting at -1 adds one second to the delay. A 行动延迟 of 0.5 starts movement after 1.5 s.
    /// </summary>
    float time = -1f;
    bool 待换阴影材质 = true;

    // Update is called once per frame
    void Update()
    {
        if(SR.color.a < 0.8f)
        {
            SR.color = SR.color + new Color(0f, 0f, 0f, 0.8f * Time.deltaTime);
        }
        else if(待换阴影材质)
        {
            SR.material = 阴影材质;
            // The flag makes the material swap happen only once.
            待换阴影材质 = false;
        }

        time += Time.deltaTime;
        if(time > 行动延迟)
        {
            transform.position += transform.up * 移动速度 * Time.deltaTime;
        }
    }
}
