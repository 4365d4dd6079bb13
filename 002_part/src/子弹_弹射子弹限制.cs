using UnityEngine;

public class 子弹_弹射子弹限制 : MonoBehaviour
{
    /// <summary>
    /// 弹射范围
    /// </summary>
    [SerializeField]
    float 弹射范围 = 10;

    /// <summary>
    /// 弹射角度
    /// </summary>
    [SerializeField]
    float 弹射角度 = 90;

    Vector3 初始点;

    // Start is called before the first frame update
    void Start()
    {
        初始点 = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        弹射();
    }

    void 弹射()
    {
        // Once farther than 弹射范围 from the spawn point, the bullet is re-aimed every frame along
        // the angle from 计算两点角度 plus a random spread, e.g. ±45 degrees for a 90 degree 弹射角度.
        if (Vector3.Distance(transform.position, 初始点) > 弹射范围)
        {
            float 偏转 = Random.Range(-弹射角度 / 2, 弹射角度 / 2);

            Vector3 角度 = 物体相关处理.计算两点角度(transform.position, 初始点);

            角度 = 角度 + new Vector3(0, 0, 偏转);
            transform.eulerAngles = 角度;
        }
    }
}
