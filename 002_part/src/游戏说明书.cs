/*
 * Shows a picture manual sorted into groups. 说明书图鉴组 holds a group's name and sprites. In Start,
 * 游戏说明书 clones the first child of 组列表 once for each non-empty group and names the clone after the
 * group index. 选择组 reads that index back from the clicked button's name, disables only that button
 * and then redraws the picture grid.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class 图鉴
{
    public string 图片名称;

    public Sprite 图片;

}

[System.Serializable]
public class 说明书图鉴组
{    
    public string 组名称;

    public Sprite[] 图鉴组;
}

public class 游戏说明书 : MonoBehaviour
{
    [SerializeField]
    private 说明书图鉴组[] 说明书组;

    [SerializeField]
    private Transform 组列表;

    [SerializeField]
    private Transform 图鉴列表;

    [SerializeField]
    private Transform 图鉴样式;

    private int 当前说明书组编号;

    // Start is called before the first frame update
    void Start()
    {

        for (int i = 0; i < 说明书组.Length; i++)
        {
            // Empty groups get no button, so their index can never be selected, and the button
            // names keep the original indices.
            if(说明书组[i].图鉴组.Length!=0)
            {


                // The first child serves as the template for every group button.
                Transform 组按钮 = Instantiate(组列表.GetChild(0));
                组按钮.SetParent(组列表);
                组按钮.localScale = Vector3.one;
                组按钮.position = Vector3.zero;
                组按钮.gameObject.SetActive(true);
                组按钮.name = i.ToString();
                组按钮.Find("Text").GetComponent<Text>().text = 说明书组[i].组名称;
            }

        }

    }

    public void 打开() {
        transform.gameObject.SetActive(true);
    }

    public void 关闭()
    {
        transform.gameObject.SetActive(false);
    }

    public void 选择组(Transform tr) {
        // The name must be numeric, and an index past the array keeps the previous group while the
        // buttons are still toggled.
        int i = int.Parse(tr.name); 
        if (i < 说明书组.Length) {
            当前说明书组编号 = i;
        }

        foreach (Transform 当前 in 组列表.transform) {
            当前.GetComponent<Button>().interactable = true;
        }
        tr.GetComponent<Button>().interactable = false;

        刷新显示();

    }

    /// <summary>
    /// Existing cells are reused and only missing ones are created. For example, 3 sprites and 5
    /// cells fill cells 0 to 2 and hide cells 3 and 4.
    /// </summary>
    void 刷新显示() {

        for (int i = 0; i < 说明书组[当前说明书组编号].图鉴组.Length; i++) {

            Transform 图鉴格 = null;
            Sprite 当前图鉴 = 说明书组[当前说明书组编号].图鉴组[i];

            if (i < 图鉴列表.childCount)
            {
                图鉴格 = 图鉴列表.GetChild(i);
            }
            else {
                图鉴格 = Instantiate(图鉴样式);
                图鉴格.SetParent(图鉴列表);
                图鉴格.localScale = Vector3.one;
                图鉴格.position = Vector3.zero;
            }
            图鉴格.gameObject.SetActive(true);
            图鉴格.GetComponent<Image>().overrideSprite = 当前图鉴;
        }

        for (int i = 说明书组[当前说明书组编号].图鉴组.Length; i < 图鉴列表.childCount; i++) {
            图鉴列表.GetChild(i).gameObject.SetActive(false);
        }

    }

}
