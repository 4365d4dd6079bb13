/*
 * Runs a homing ball that turns toward its target at a capped rate and moves forward at its speed
 * stat. It removes itself on touching anything whose tag is in 标签.
 */
using UnityEngine;
public class 敌人AI_跟踪球 : 敌人AI_基础
{
    [SerializeField] private float 旋转速度 = 0.5f;
    void Start()
    {
        初始化();
    }

    // Update is called once per frame
    void Update()
    {
        if (!目标)
        {
            目标 = 玩家状态.Player;
        }
        if (目标)
        {
            Vector3 角度 = 物体相关处理.计算两点角度(transform.position, 目标.position);
            // The turn cap is 旋转速度 × 360 per second, scaled to 标准帧率. With 0.5, that is 180 per
            // second.
            物体相关处理.转向角度_2D(transform, 角度, 旋转速度 * 360 * Time.deltaTime * 游戏设置.标准帧率);
            transform.position += transform.up * 属性.移速 * Time.deltaTime;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < 标签.Length; i++)
        {
            if (other.tag == 标签[i].ToString())
            {
                // The child named "死亡特效" is shown and unparented so it outlives the ball.
                if (transform.Find("死亡特效"))
                {
                    Transform go = transform.Find("死亡特效");
                    go.gameObject.SetActive(true);
                    go.SetParent(null);
                }
                Destroy(gameObject, 0.1f);
                // Stops after the first matching tag so the effect and destroy run once.
                break;
            }
        }
    }
}
