/*
 * Every frame, sets each 调整宽 RectTransform to 1080 units high, with its width scaled by the
 * screen's width-to-height ratio.
 */
using UnityEngine;

public class 屏幕比例调整 : MonoBehaviour {


	[SerializeField] Transform[] 调整宽;
	[SerializeField] Transform[] 调整宽高;

	void Start () 
	{
		大小调整 ();
	}

	void Update () 
	{
		大小调整 ();
	}

	void 大小调整()
	{
		float 宽 = Screen.width;
		float 高 = Screen.height;
		float 比例 = 宽 / 高; //屏幕比例
		// Example: on a 2560×1080 screen the ratio is about 2.37, so the size becomes about 2560
		// by 1080.
		Vector2 size = new Vector2 (比例 * 1080, 1080);
		for (int i = 0; i < 调整宽.Length; i++) {
			调整宽[i].GetComponent<RectTransform> ().sizeDelta = size;
		}
	}
	void 缩放调整()
	{
		float 宽 = Screen.width;
		float 高 = Screen.height;
		transform.localScale = new Vector3 (1, 高 / (宽 / 16 * 9), 1);
	}
}
