/*
 * Scatters up to 刷新数量 chests at random points within this object's area, then destroys the object
 * after 0.1 s. 生成宝箱 instantiates the prefab and applies the sprite, item pools and cost looked up
 * for 等级. It parents each chest under a container that is found once and shared by every spawner.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 挂在地图区块的中心点并从中心点开始刷新物体
/// 可以设置范围，生成物体的数量，生成物体的间隔
/// </summary>
public class 地图区块_宝箱刷新 : MonoBehaviour
{
	[SerializeField]
	Transform 宝箱;
	[SerializeField]
	宝箱等级类型 等级;
	[SerializeField]
	int 刷新数量;
	[SerializeField]
	float 间隔;
    static Transform par;

    void Start()
    {
        if(!par)
        {
        	par = GameObject.Find("场景组件").transform.Find("特殊建筑").Find("宝箱");
        }

		List<Vector2> 已刷新坐标 = new List<Vector2>();

		float half_x = transform.lossyScale.x / 2;
		float half_y = transform.lossyScale.y / 2;

		Vector3 center = transform.position;
		for (int n = 0; n < 刷新数量; n++)
		{
			// Each chest gets ten tries. If every try falls within 间隔 of an earlier chest, that
			// chest is skipped.
			for (int i = 0; i < 10; i++)
			{
				bool 允许刷新 = true;
				Vector2 坐标 = new Vector2(Random.Range(center.x - half_x, center.x + half_x), Random.Range(center.y - half_y, center.y + half_y));

				for (int j = 0; j < 已刷新坐标.Count; j++)
				{
					if (Vector2.Distance(坐标, 已刷新坐标[j]) < 间隔)
					{
						允许刷新 = false;
						break;
					}
				}

				if (允许刷新)
				{
					已刷新坐标.Add(坐标);

					生成宝箱(坐标);
					break;
				}
			}
		}

        Destroy(gameObject, 0.1f);
    }
    void 生成宝箱(Vector2 坐标)
	{
		Vector3 刷新坐标 = new Vector3(坐标.x, 坐标.y, 0);
		Transform 新宝箱 = Object.Instantiate(宝箱);
		新宝箱.position = 刷新坐标;
		宝箱参数类 宝箱参数 = 字典.宝箱[等级];
		Sprite 图片 = Resources.Load(宝箱参数.图片地址, typeof(Sprite)) as Sprite;

		新宝箱.GetComponent<宝箱>().设置属性(图片, 宝箱参数.物品池组, 宝箱参数.花费材料);

		新宝箱.SetParent(par);
	}

}
