/*
 * Shows a turret's item name from 字典.道具 while the pointer is over an object whose name is its
 * numeric ID. The label is hidden by moving it far off screen. The static 显示 and 不显示 work through
 * a shared reference that each instance's Start overwrites.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class 炮台名称显示 : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler
{
    [SerializeField]
    private Transform 名称显示;
    private static Transform 物体名称显示UI;
    private Text text;


    void Start()
    {
        物体名称显示UI = 名称显示;
        text = 名称显示.Find("Text").GetComponent<Text>();
    }

    public static void 显示(int ID, Vector3 当前坐标)
    {
        if (字典.道具.ContainsKey(ID))
        {
            物体名称显示UI.position = 当前坐标;
            物体名称显示UI.Find("Text").GetComponent<Text>().text = 字典.道具[ID].Name;

        }
    }
    public static void 不显示()
    {
        物体名称显示UI.position = new Vector3(5000, 5000, 0);
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        int ID = 0;
        // A name such as "12" looks up item 12. Names that are not numeric, or IDs that are
        // missing, leave the label where it is.
        if(int.TryParse(transform.name,out ID))
        {
            if(字典.道具.ContainsKey(ID))
            {
                名称显示.position = transform.position;
                text.text = 字典.道具[ID].Name;
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        名称显示.position = new Vector3(5000, 5000, 0);
    }

}
