/*
 * Spawns item boxes around a point. A static entry picks an ID from a pool in 物品池.池 or takes an ID
 * directly, loads the 道具箱 prefab, parents it under the scene object named 掉落物 and pushes it away
 * from the player. The component rolls each configured entry's chance, scaled by game mode, and
 * then the extra entries. The timing comes from 掉落方式: on Start, on OnDestroy, when 敌人死亡 runs with
 * the monster-death type, or whenever 掉落 is called.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class 掉落物品参数{
    public 物品池类型 物品池;
    public int 数量 = 1;
    [Range(0, 1)] public float 掉落概率 = 0.02f;
}

public class 物品掉落 : MonoBehaviour
{
    private enum 掉落方式类型{
        怪物死亡,
        激活时触发,
        销毁前触发,
        触发
    }

    [SerializeField] private 掉落方式类型 掉落方式;
    [SerializeField] private 掉落物品参数[] 掉落内容;
    [SerializeField] private bool 是否销毁;   //销毁（物体）
    [SerializeField] private 额外掉落参数[] 额外掉落;
    [SerializeField] private Transform 掉落位置;

    // 依据种类掉落单个物品
    public static void 掉落物品(物品池类型 掉落物品池, Vector3 坐标, float 推力 = 3){
        List<int> 池 = 物品池.池[掉落物品池];
        // The integer Random.Range excludes its upper bound, so with an empty pool it returns 0
        // and the check below returns without spawning.
        int index = Random.Range(0, 池.Count);
        if(index >= 池.Count){
            return ;
        }
        //取其中的物品ID
        掉落物品(池[index], 坐标, 推力);
    }

    #region 物品掉落
    //依据ID掉落单个物品
    public static void 掉落物品(int ID, Vector3 坐标, float 推力 = 3){
        Transform 箱子 = Instantiate(Resources.Load("物体/道具箱", typeof(Transform))) as Transform;
        箱子.position = 坐标;
        箱子.SetParent(GameObject.Find("掉落物").transform);
        箱子.GetComponent<道具箱>().设置ID(ID, 字典.道具[ID].道具种类);
        //随机散开速度
        Vector3 randomV = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
        // Pushes the box away from the player in the xy plane: box at (2,0), player at (0,0) and
        // 推力 3 give (3,0), plus a random offset of up to 2 on each axis.
        Vector3 dV = 坐标 - 玩家状态.Player.position;
        dV -= new Vector3(0, 0, dV.z);
        //设置掉落物品的初始速度
        箱子.GetComponent<Rigidbody>().velocity = dV.normalized * 推力 + randomV * 2;
    }
    #endregion
    private void Start()
    {
        //根据掉落方式判断是否直接掉落
        if (掉落方式 == 掉落方式类型.激活时触发)
        {
            掉落处理();
        }
    }

    private void OnDestroy()
    {
        //根据掉落方式判断是否直接掉落
        if (掉落方式 == 掉落方式类型.销毁前触发)
        {
            掉落处理();
        }
    }

    public void 掉落()
    {
        掉落处理();
    }

    // 敌人属性死亡时发出
    private void 敌人死亡()
    {
        if (掉落方式 == 掉落方式类型.怪物死亡)
        {
            掉落处理();
        }
    }

    // 常规掉落处理
    private void 掉落处理()
    {
        // Without a 掉落物 container nothing drops, and the object is not destroyed either.
        if (GameObject.Find("掉落物") == null)
        {
            return;
        }
        //物品类型重设
        物品池类型 物品类型 = 物品池类型.最低级;
        float 掉落概率 = 0;
        int 掉落数量 = 0;
        Vector3 掉落坐标 = transform.position;
        //如果定义了掉落坐标位置，则记录
        if (掉落位置 != null)
        {
            掉落坐标 = 掉落位置.position;
        }
        for (int i = 0; i < this.掉落内容.Length; i++)
        {
            物品类型 = 掉落内容[i].物品池;
            掉落概率 = 掉落内容[i].掉落概率;
            //依据游戏模式调整掉落概率
            switch (游戏设置.游戏模式)
            {
                //非防御模式中 根据游戏难度递增而掉率递减
                case 游戏模式.无尽模式:
                    掉落概率 /= 1.5f;
                    break;
                case 游戏模式.无尽梦魇:
                    掉落概率 /= 2;
                    break;
                case 游戏模式.防御模式:
                    if (掉落方式 != 掉落方式类型.触发)
                    {
                        掉落概率 = 0;
                    }
                    break;
            }
            掉落数量 = 掉落内容[i].数量;
            //概率处理
            if (Random.Range(0, 1f) < 掉落概率)
            {
                //在物品池中生成索引
                List<int> 池ID = 物品池.池[物品类型];
                //生成索引
                if (池ID.Count > 0)
                {
                    // One roll decides the whole entry, so a success spawns all 数量 items, each
                    // with its own random ID from the pool.
                    while (掉落数量 > 0)
                    {
                        掉落物品(物品池.池[物品类型][Random.Range(0, 池ID.Count)], 掉落坐标, 3);
                        掉落数量--;
                    }
                }
            }
        }
        //额外掉落处理
        foreach (额外掉落参数 额外项 in 额外掉落)
        {
            //概率处理
            if (Random.Range(0, 1f) < 额外项.掉落概率)
            {
                for (int i = 0; i < 额外项.数量; i++)
                {
                    掉落物品(额外项.物品ID, 掉落坐标, 3);
                }
            }
        }
        //如果不存在销毁方式且设定为销毁，则销毁物体
        if (是否销毁 && (掉落方式 != 掉落方式类型.销毁前触发))
        {
            Destroy(this.gameObject, .1f);
        }
    }
}
