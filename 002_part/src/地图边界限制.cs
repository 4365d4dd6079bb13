/*
 * Tracks whether the player stands on an unlocked block. Whenever the player's block changes, it
 * runs block checks over a grid around the player. The interact key unlocks the current block for
 * a material cost. While the player is outside unlocked blocks, a repeating tick slows the player
 * and deals fixed damage that grows with the time spent outside.
 */
using UnityEngine;
using Wind.Event;

public class 地图边界限制 : MonoBehaviour
{
    private int 解锁区块价格 = 1000;

    public static bool 是否超出地图;
    bool 超出地图;

    Transform player;

    float 超出时间;

    void Start()
    {
        解锁区块价格 = 游戏设置.解锁区块价格;

        InvokeRepeating("超出地图deBuff", 0, 游戏设置.属性刷新频率);

        player = 玩家状态.Player;
    }

    Vector2Int 上次区块坐标 = new Vector2Int(255, 255);

    void 检测周边区块()
    {
        if (区块.获取区块坐标(player.position) != 上次区块坐标)
        {
            上次区块坐标 = 区块.获取区块坐标(player.position);

            // i and j in −2..2 cover a 5×5 grid of block positions centred on the player's block,
            // stepped by 游戏设置.区块大小.
            for (int i = -2; i < 3; i++)
            {
                for (int j = -2; j < 3; j++)
                {
                    区块.检测当前区块(new Vector3(
                        上次区块坐标.x + i * 游戏设置.区块大小,
                        上次区块坐标.y +  j * 游戏设置.区块大小,
                        0
                        ));
                }
            }
        }
    }

    void Update()
    {
        检测周边区块();

        var 玩家区块坐标 = 区块.获取区块坐标(player.position);

        if (区块.已解锁区块.ContainsKey(玩家区块坐标))
        {
            if(区块.已解锁区块[玩家区块坐标])
            {
                敌人刷新_区块持续刷新.进入区块(区块.已解锁区块[玩家区块坐标].name);
            }
            超出地图 = false;
            超出时间 = 0;
        }
        else
        {
            超出地图 = true;
            超出时间 += Time.deltaTime;
        }
        超出地图后的操作();

        if (超出地图 && Input.GetKeyDown(字典.自定义按键组[自定义按键.交互]))
        {
            解锁区块();
        }
    }
    public void 解锁区块()
    {
        // The cost grows with the number of entries in 已解锁区块: with 3 entries and a price of 1000,
        // it deducts 3000. Nothing happens if 材料变化 returns false.
        if (玩家状态.材料变化(-区块.已解锁区块.Count * 解锁区块价格))
        {
            var 玩家坐标 = 玩家状态.Player.position;

            if (区块.已解锁区块.ContainsKey(区块.获取区块坐标(玩家坐标)))
            {
                区块.已解锁区块[区块.获取区块坐标(玩家坐标)].gameObject.SetActive(true);
            }
            else
            {
                区块.检测当前区块(玩家坐标);
            }
        }
    }

    void 判断是否超出()
    {
        if (是否超出地图)
        {
            超出时间 += Time.deltaTime;
            if (超出时间 > 0.5f)
            {
                超出地图 = true;
            }
        }
        else
        {
            超出时间 = 0;
            超出地图 = false;
        }
    }

    void 超出地图后的操作()
    {

    }

    void 超出地图deBuff()
    {
        if (!超出地图)
        {
            return;
        }
        玩家状态.玩家属性加成.移动速度_减少_百分百 += 50;
        // The damage equals the whole seconds spent outside, so 2.7 s gives 2.
        伤害参数类 计算伤害 = new 伤害参数类((int)超出时间, 伤害参数类型.固定伤害, null, null, null, 阵营.Player);
        玩家状态.生命变化_最终(计算伤害);
    }
}
