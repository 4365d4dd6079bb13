/*
 * Fills the child buttons under this transform with entries from 字典.道具 whose ID is above 10000 or
 * ends in 1. Existing children are reused in order, and the first child is cloned when more
 * buttons are needed. Pressing a button spawns a 武器箱 near the player, carrying the ID stored in
 * the button's name.
 */
using UnityEngine;
using UnityEngine.UI;

//实验用的道具购买脚本
public class 左道具 : MonoBehaviour {
	[SerializeField] Transform 武器箱;

	void Start () 
	{
		显示 ();
	}

	void Update () 
	{
		
	}

	void 显示()
	{
		int 序号 = 0;
		foreach (int ID in 字典.道具.Keys) 
		{ 
			//装备
			if (ID > 10000) { 
				显示道具 (ID, 序号);
				序号++;
			}
			//炮台
			else if (ID % 10 == 1) { 
				显示道具 (ID, 序号);
				序号++;
			}
		}
	}

	void 显示道具(int ID , int 序号)
	{
		配件类 数据 = 字典.道具 [ID];
		Transform btn;
		// Child 0 is the template for extra buttons, so at least one child must exist before 显示
		// runs.
		if (transform.childCount >= 序号 + 1) {
			btn = transform.GetChild (序号);
		} else {
			btn = Instantiate (transform.GetChild (0));
			btn.SetParent (transform);
		}
		btn.Find ("头像").GetComponent<Image>().overrideSprite = Resources.Load(数据.图片 ,typeof(Sprite)) as Sprite;
		btn.Find ("名称").GetComponent<Text> ().text = 数据.Name;
		btn.Find ("描述").GetComponent<Text> ().text = 数据.描述;
		btn.Find ("价格").GetComponent<Text> ().text = 数据.所需材料数.ToString ();
		btn.localScale = Vector3.one;
		// The button name carries the item ID, which 购买配件 parses back with int.Parse.
		btn.name = 数据.ID.ToString ();
	}

	public void 购买配件(Transform 按钮)
	{
		int ID = int.Parse (按钮.name);
		// The integer Random.Range excludes its upper bound, so the x offset is -6 to 5 and the y
		// offset is -4 to 3.
		Vector3 pos = new Vector3 (Random.Range (-6, 6), Random.Range (-4, 4), 0) + 玩家状态.Player.position;
		Transform 箱子 = Instantiate (武器箱);
		箱子.position = pos;
		箱子.SetParent (GameObject.Find ("掉落物").transform);
		箱子.GetComponent<道具箱> ().设置ID (ID,字典.道具[ID].道具种类);
	}
}
