/*
 * Rescales a RectTransform's width to the screen's aspect ratio relative to 16:9. It also
 * publishes the orthographic camera's half-width and half-height as 摄像机比例, and redoes both
 * whenever the resolution changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class 自适应分辨率 : MonoBehaviour
{
    public static Vector2 摄像机比例;

    private Vector2 上一帧分辨率;
    private Vector2 当前分辨率;
    private Vector2 当前大小;

    Camera cam;
    // Start is called before the first frame update
    void Awake()
    {
        cam = Camera.main;
        当前大小 = GetComponent<RectTransform>().sizeDelta;
        大小调整();
    }

    // Update is called once per frame
    void Update()
    {
        当前分辨率 = new Vector2(Screen.width, Screen.height);
        // 上一帧分辨率 starts at zero, so the first Update always recomputes.
        if (当前分辨率 != 上一帧分辨率)
        {
            上一帧分辨率 = 当前分辨率;
            大小调整();
        }
    }

    void 大小调整()
    {
        float 宽 = Screen.width;
        float 高 = Screen.height;
        // At 1920x1080 the factor is 1. At 2560x1080 it is 2.37 × 0.5625 ≈ 1.33, so the width
        // grows by a third.
        Vector2 大小 = new Vector2((宽 / 高) * 1080 / 1920 * 当前大小.x, 当前大小.y);

        GetComponent<RectTransform>().sizeDelta = 大小;


        float Size = cam.orthographicSize;

        // This equals Size × 宽 / 高, the half-width in world units. Size 5 at 1920x1080 gives about
        // 8.89.
        float 比例 = 宽 / (高 / Size);

        摄像机比例 = new Vector2(比例, Size);

    }
}
