using UnityEngine;

public class 打开B站页面 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the fixed creator page in the system browser.
	/// </summary>
	public void 打开B站()
	{
		Application.OpenURL("https://space.example/creator");
	}
}
