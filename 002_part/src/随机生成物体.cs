/*
 * Scatters prefabs at random points inside this object's scaled area, once at Start. 物体属性 entries
 * are checked in order, and each can be gated by the spawner's distance from the world origin and
 * by a chance roll. Every accepted point goes into one list shared by all entries, so a new point
 * must keep its own entry's spacing from every earlier point of any kind.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class 物体属性
{
    public Transform 物体;//宝箱预制体
    /// <summary>
    /// Bounds for the spawn count; the int Random.Range excludes y, so (1,4) gives 1 to 3.
    /// </summary>
    public Vector2Int 数量取值区间;//最少数：0 最大数：1

    //生成范围
    public Vector2 刷新距离区间;//刷新区间
    public float 间隔;
    [Range(0f, 1f)]
    public float 概率;//出现在这个区间的概率
    /// <summary>
    /// Z rotation range in degrees; only used when x &lt; y, so the default keeps the prefab's own
    /// rotation.
    /// </summary>
    public Vector2 初始旋转 = new Vector2(0f, 0f);
    /// <summary>
    /// Uniform scale range, likewise only applied when x &lt; y.
    /// </summary>
    public Vector2 初始大小 = new Vector2(1f, 1f);
}
public class 随机生成物体 : MonoBehaviour
{
    [SerializeField] private Transform par;
    [SerializeField] private 物体属性[] 物体;

    // Start is called before the first frame update
    void Start()
    {
        List<Vector2> 坐标组 = new List<Vector2>();
        // lossyScale is halved because the area is centred on this object, so a scale of 10 covers
        // positions from -5 to +5 around it.
        float 宽度 = transform.lossyScale.x / 2;
        float 高度 = transform.lossyScale.y / 2;

        Vector3 pos = transform.position;

        for (int i = 0; i < 物体.Length; i++)
        {
            float 距离 = Vector3.Distance(Vector3.zero, transform.position);
            Vector2 刷新区间 = 物体[i].刷新距离区间;

            // Passes when the distance lies strictly inside the band, or when both bounds add to
            // zero, which disables the check.
            if (刷新区间.x < 距离 && 距离 < 刷新区间.y || 刷新区间.x + 刷新区间.y == 0f)
            {

                if (Random.Range(0f, 1f) < 物体[i].概率)
                {
                    int 数量 = Random.Range(物体[i].数量取值区间.x, 物体[i].数量取值区间.y);
                    float 间隔 = 物体[i].间隔;


                    for (int j = 0; j < 数量;)
                    {
                        // Each object gets up to 10 random tries to find a point far enough from
                        // all earlier ones; if all fail it is skipped, but j still advances, so
                        // fewer objects than rolled may appear.
                        for (int j2 = 0; j2 < 10; j2++)
                        {
                            bool 是否合适 = true;
                            Vector2 坐标 = new Vector2(Random.Range(pos.x - 宽度, pos.x + 宽度), Random.Range(pos.y - 高度, pos.y + 高度));
                            for (int j3 = 0; j3 < 坐标组.Count; j3++)
                            {
                                if (Vector2.Distance(坐标, 坐标组[j3]) < 间隔)
                                {
                                    是否合适 = false;
                                    break;
                                }
                            }
                            if (是否合适)
                            {
                                坐标组.Add(坐标);
                                生成宝箱(坐标, 物体[i]);
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
        }
    }

    private void 生成宝箱(Vector2 坐标, 物体属性 属性)
    {
        Vector3 pos = new Vector3(坐标.x, 坐标.y, 0);
        Transform newPrefab = Instantiate(属性.物体);
        newPrefab.position = pos;
        // A random angle or size is only applied when the range is not empty.
        if (属性.初始旋转.x < 属性.初始旋转.y)
        {
            newPrefab.eulerAngles = new Vector3(0f, 0f, Random.Range(属性.初始旋转.x, 属性.初始旋转.y));
        }
        if (属性.初始大小.x < 属性.初始大小.y)
        {
            newPrefab.localScale = Vector3.one * Random.Range(属性.初始大小.x, 属性.初始大小.y);
        }
        // Parenting after placing keeps the world position, since SetParent keeps it by default.
        newPrefab.SetParent(par);
        // Activating here lets the prefab be stored inactive as a template.
        newPrefab.gameObject.SetActive(true);

    }

}
