using UnityEngine;

public class 自动销毁 : MonoBehaviour {

    /// <summary>
    /// Adds the component and schedules a destroy after 生命周期 seconds.
    /// </summary>
    public static void 添加自动销毁脚本(Transform 物体,float 生命周期)
    {
        物体.gameObject.AddComponent<自动销毁>();
        物体.gameObject.GetComponent<自动销毁>().设置生命周期(生命周期);
    }

    public float 生命周期 = 1;
    private float 当前时间 = 1;

    /// <summary>
    /// Sets the lifetime that Start schedules the destroy after.
    /// </summary>
    public void 设置生命周期(float val) {
        生命周期 = val;
    }

    private void Start() {
        Invoke("销毁", 生命周期);
    }

    private void 销毁() {
        Destroy(gameObject);
    }

    void Update () {
    }
}
