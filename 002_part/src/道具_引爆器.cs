/*
 * Reacts to a 火种 buff event by resetting that buff's time and stacks, then spawning an active
 * explosion copy at the target, scaled 20% larger per item (3 items gives 1.6).
 */
using UnityEngine;

public class 道具_引爆器 : 被动道具
{
    [SerializeField]
    Transform 特效;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void 刷新描述()
    {
        描述 ="  当敌人身上拥有5层<color=#FF0000>'火种'</color>时触发一次爆炸,并清空火种层数";
    }

    public void 事件(事件_buff_火种 e)
    {
        Buff基础 buff = e.buff.GetComponent<Buff基础>();
        if (buff)
        {
            buff.初始化时间和层数();
            Transform 爆炸 =Instantiate(特效,e.目标.position,transform.rotation);
            爆炸.localScale = Vector3.one * (1 + (int)道具数量 * 0.2f);
            爆炸.gameObject.SetActive(true);
        }
    }


}
