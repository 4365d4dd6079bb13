/*
 * Every 0.1 seconds, spawns the enemy groups registered for the block the player is in. The static
 * 添加区块持续刷新敌人 registers groups by block name and 进入区块 sets the current block. Start clears both, so
 * earlier registrations are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class 敌人刷新_区块持续刷新 : MonoBehaviour
{

    private 敌人刷新_生成[] 刷新_随机;
    private static Dictionary<string, 区块敌人持续刷新刷新[]> 刷新组 = new Dictionary<string, 区块敌人持续刷新刷新[]>();
    private 敌人刷新_生成 生成;
    private static string 当前所在区块名;
    public static void 添加区块持续刷新敌人(string 区块名, 区块敌人持续刷新刷新[] 持续刷新)
    {
        // A repeated block name keeps its first array.
        if (!刷新组.ContainsKey(区块名))
        {
            刷新组.Add(区块名, 持续刷新);
        }
    }

    public static void 进入区块(string 区块名)
    {
        当前所在区块名 = 区块名;
    }
    // Start is called before the first frame update
    void Start()
    {
        刷新组 = new Dictionary<string, 区块敌人持续刷新刷新[]>();
        当前所在区块名 = "";
        生成 = new 敌人刷新_生成();
        InvokeRepeating("刷怪" ,0, 0.1f);
    }

    void 刷怪()
    {
        if (刷新组.ContainsKey(当前所在区块名))
        {
            for (int i = 0; i < 刷新组[当前所在区块名].Length; i++)
            {
                区块敌人持续刷新刷新 当前组 = 刷新组[当前所在区块名][i];
                // Groups below their minimum difficulty are skipped without counting down their
                // cooldown.
                if ((int)玩家状态.困难等级 < 当前组.最低出现难度)
                {
                    continue;
                }
                if (当前组.冷却时间 > 0)
                {
                    // Counts down by the tick length; at zero or below the group spawns a wave and
                    // resets to 刷新频率.
                    当前组.冷却时间 -= 0.1f;
                }
                if(当前组.冷却时间 > 0)
                {
                    continue;
                }
                当前组.冷却时间 = 当前组.刷新频率;
                StartCoroutine( 生成.I刷怪一波_随机(当前组.敌人, 当前组.每波数量));
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
