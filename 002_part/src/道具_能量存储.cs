using UnityEngine;

public class 道具_能量存储 : 被动道具
{

    [SerializeField]
    int 提升幅度=200;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    void 提升玩家属性()
    {
        // Max energy rises by 提升幅度 per item, so 200 with 2 items gives 400.
        玩家状态.玩家属性加成.最大能量_固定值+= (int)道具数量 * 提升幅度;
    }

    public void 刷新描述()
    {
        描述 = "  能量上限提升 <color=#FF0000>" + (int)道具数量 * 提升幅度 + "</color> \n ";
    }
}
