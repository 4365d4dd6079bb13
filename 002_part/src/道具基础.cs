/*
 * Base behaviour for an item icon. 创建道具 fills the icon from 字典.道具[ID] and the count from
 * 玩家状态.玩家道具. Hovering shows the shared 道具说明 panel with the item's name and 描述. 刷新道具数量 keeps the
 * shown count matched to 玩家状态 and removes the icon through 删除道具 once the count is gone. ID must be
 * set before 创建道具, and 道具说明 is only looked up there.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class 道具基础 : MonoBehaviour , IPointerEnterHandler , IPointerExitHandler
{
    protected int ID;
    protected ObscuredInt 道具数量 = 0;

    [SerializeField]
    protected string 描述 = "";

    private Transform 道具说明;

    /// <summary>
    /// An existing child with the same name is destroyed so the new icon takes its place. 玩家状态.玩家道具
    /// must contain ID, or the indexer throws.
    /// </summary>
    public void 创建道具(Transform 父物体)
    {
        name = 字典.道具[ID].Name;
        if (父物体.Find(name))
        {
            Destroy(父物体.Find(name).gameObject);
        }
        道具说明 = GameObject.Find("Canvas").transform.Find("UI").Find("界面").Find("道具显示").Find("道具说明");
        道具数量 = 玩家状态.玩家道具[ID];
        transform.SetParent(父物体);
        transform.position = Vector3.zero;
        transform.localScale = Vector3.one;

        transform.Find("道具").GetComponent<Image>().overrideSprite = Resources.Load(字典.道具[ID].图片, typeof(Sprite)) as Sprite;
        transform.Find("数量").GetComponent<Text>().text = 道具数量.ToString();

        // After 0.5 s, 延迟 sends 刷新道具数量 to every component on this object.
        Invoke("延迟", 0.5f);
    }
    private void 延迟() {
        transform.SendMessage("刷新道具数量", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Gives up 数量 of this item, as the swap machine does.
    /// </summary>
    public void 删除(int 数量)
    {
        玩家状态.道具数量变化(ID, -数量);
    }

    public void 删除道具()
    {
        transform.SendMessage("销毁", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void 销毁()
    {
        道具说明.position = Vector3.one * 2000;
        Destroy(gameObject);
    }

    /// <summary>
    /// A missing key, or a count of zero or less, removes the icon. Otherwise the count is copied
    /// and redrawn.
    /// </summary>
    public virtual void 刷新道具数量()
    {
        if (!玩家状态.玩家道具.ContainsKey(ID))
        {
            删除道具();
            return;
        }
        if (玩家状态.玩家道具[ID] <= 0)
        {
            删除道具();
            return;
        }
        道具数量 = 玩家状态.玩家道具[ID];
        if(道具数量 > 0)
        {
            道具数量 = 玩家状态.玩家道具[ID];
            刷新数量();
        }
        else
        {
            删除道具();
        }
    }
    public void 刷新数量()
    {
        transform.Find("数量").GetComponent<Text>().text = 道具数量.ToString();
    }

    public virtual void 刷新描述()
    {

    }

    /// <summary>
    /// 刷新描述 is sent without DontRequireReceiver, and 道具基础 declares one itself. The panel then moves
    /// onto the icon; OnPointerExit parks it at 2000 on each axis.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.SendMessage("刷新描述");
        道具说明.position = transform.position;
        道具说明.Find("名称").GetComponent<Text>().text = name;
        道具说明.Find("描述").GetComponent<Text>().text = 描述;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        道具说明.position = Vector3.one * 2000;
    }

    public void 事件(事件_发起攻击类 e)
    {

    }
    public void 事件(事件_受伤类 e) {

    }
    public void 事件(事件_拾取道具类 e) {

    }
    public void 事件(事件_攻击判定成功类 e) {

    }
    public void 事件(事件_攻击类 e) {

    }
    public void 事件(事件_敌人死亡类 e) {

    }
    public void 事件(事件_破盾类 e) {

    }
    public void 事件(事件_buff_火种 e) {

    }
    public void 事件(事件_生命回复 e) {

    }
}
