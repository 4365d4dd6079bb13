/*
 * Keeps lists of enemies, allies and buildings, sorted by tag, and a static 脚本 that points at the
 * first instance to wake.
 */
using System.Collections.Generic;
using UnityEngine;

public class 生物列表 : MonoBehaviour
{
    public static 生物列表 脚本;
    public List<Transform> 敌人列表 = new List<Transform>();
    public List<Transform> 友方列表 = new List<Transform>();
    public List<Transform> 建筑列表 = new List<Transform>();
    //处理标记
    public Transform 敌人最优先;
    public Transform 友方最优先;

    private void Awake()
    {
        // A later instance leaves 脚本 unchanged, but its Start still adds the player to its own
        // lists and copies its priority targets onto 脚本.
        if (脚本)
        {
            return;
        }
        脚本 = this;
    }

    void OnLevelWasLoaded(int level)
    {
        // When a level with index above 1 loads and no ally priority is set, the player becomes
        // that priority.
        if (level > 1 && 友方最优先 == null)
        {
            友方最优先 = 玩家状态.Player;
        }
    }

    private void Start()
    {
        添加生物(玩家状态.Player);
        脚本.敌人最优先 = this.敌人最优先;
        脚本.友方最优先 = this.友方最优先;
    }
    public void 添加生物(Transform 生物)
        {
            // Tags other than these four are ignored, and Player and 友方 share one list.
            switch (生物.tag)
            {
                case "敌人":
                    敌人列表.Add(生物);
                    break;
                case "Player":
                case "友方":
                    友方列表.Add(生物);
                    break;
                case "建筑":
                    建筑列表.Add(生物);
                    break;
            }
        }
}
