using UnityEngine;

public class 子弹阵营颜色修正 : MonoBehaviour
{
	[SerializeField]
	private Material[] 材质组;

	[SerializeField]
	private SpriteRenderer[] 图片组;

	[SerializeField]
	private Color32 敌人颜色;

	[SerializeField]
	private Color32 友方颜色;

	[SerializeField]
	private Color32 玩家颜色;

	private void Start()
	{
		// Runs 0.1 s after Start, so a tag set just after spawning is used.
		Invoke("颜色修正", 0.1f);
	}

	private void 颜色修正()
	{
		Color32 颜色 = 玩家颜色;
		if (base.tag == "友方" || base.tag == "友方子弹")
		{
			颜色 = 友方颜色;
		}
		if (base.tag == "敌人" || base.tag == "敌人子弹")
		{
			颜色 = 敌人颜色;
		}
		// Later checks win; untagged objects keep the player colour.
		if (base.tag == "Player" || base.tag == "玩家子弹")
		{
			颜色 = 玩家颜色;
		}
		// Each renderer drawing with one of these materials is given its own copy to colour, so the shared
		// asset and the other side's bullets keep theirs.
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
		{
			if (System.Array.IndexOf(材质组, renderer.sharedMaterial) >= 0)
			{
				renderer.material.color = 颜色;
			}
		}
		foreach (SpriteRenderer spriteRenderer in 图片组)
		{
			spriteRenderer.color = 颜色;
		}
	}

	private void Update()
	{
	}
}
