/*
 * Keeps a shared three-level registry, 多人游戏控制模块.网络物体组, that maps player ID to object type to
 * object ID to Transform. It sends and applies create, destroy, transform and damage messages for
 * the objects in it. Each component registers in Start and again whenever 是否为主角控制 or 工具_获取物体基础数据
 * is called, so a registry replaced for a new game is picked up when next used. Objects owned by
 * the local player get IDs counted per registry and announce themselves. The static 网络_ methods
 * apply incoming messages to other players' objects, which they find through 工具_寻找网络物体.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol.Dto;
using Protocol.Code;

namespace 客户端
{
    /// <summary>
    /// 网络物体：登记在 多人游戏控制模块.网络物体组[玩家ID][类型][物体ID]；本方创建的物体通知其他玩家创建（105）和销毁（106），
    /// 其他玩家的物体按收到的数据同步。位置按 ×100 的整数、旋转按整度传输
    /// </summary>
    public class 物体网络同步组件 : MonoBehaviour
    {
        /// <summary>
        /// 物体所属玩家；0 为还没有联网
        /// </summary>
        public int 玩家ID;
        /// <summary>
        /// 物体类型（1 玩家 2 炮台 3 怪物 4 子弹 5 道具）
        /// </summary>
        public short 类型;
        /// <summary>
        /// 物体ID；小于 0 的是所属物体预制体里的子物体，随所属物体一起创建
        /// </summary>
        public int 物体ID;
        /// <summary>
        /// 其他玩家创建该物体用的资源路径
        /// </summary>
        public string 路径;

        /// <summary>
        /// The registry this component last wrote itself into. It is compared by reference with the
        /// current 网络物体组 to detect a new game.
        /// </summary>
        Dictionary<int, Dictionary<short, Dictionary<int, Transform>>> 登记表;
        /// <summary>
        /// The Transform stored at registration. OnDestroy removes the entry only if it still
        /// points at this object.
        /// </summary>
        Transform 登记物体;
        /// <summary>
        /// True only when 登记 assigned 玩家ID itself. This lets a new registry reset that ID, while
        /// IDs set in the inspector or by 网络_创建物体 are kept.
        /// </summary>
        bool 自动分配;
        bool 已通知创建;
        /// <summary>
        /// Shared by all instances and reset to 0 when 计数表 differs from the current registry. For
        /// example, the first three standalone local objects in a game get IDs 1, 2 and 3.
        /// </summary>
        static int 物体ID计数 = 0;
        /// <summary>
        /// The registry that 物体ID计数 belongs to. It is only ever compared by reference.
        /// </summary>
        static object 计数表;

        void Start()
        {
            登记();
        }

        void OnDestroy()
        {
            Dictionary<short, Dictionary<int, Transform>> 玩家物体;
            Dictionary<int, Transform> 物体组;
            Transform 物体;
            // Every lookup level must exist and the stored entry must be this exact Transform.
            // Otherwise the registry is left untouched, so a newer object registered under the
            // same ID is kept.
            if (登记表 != null && 登记表.TryGetValue(玩家ID, out 玩家物体) && 玩家物体.TryGetValue(类型, out 物体组)
                && 物体组.TryGetValue(物体ID, out 物体) && ReferenceEquals(物体, 登记物体))
            {
                物体组.Remove(物体ID);
            }
            // 本方通知过创建的物体，销毁时也通知其他玩家销毁
            if (已通知创建 && 登记表 == 多人游戏控制模块.网络物体组 && NetManager.Instance != null)
            {
                // The delete message is sent only while the registry this object joined is still
                // current, so objects from an earlier game stay silent. It carries just the three
                // keys the receiver uses to find the object.
                物体基础数据 数据 = new 物体基础数据();
                数据.玩家ID = 玩家ID;
                数据.物体ID = 物体ID;
                数据.物体类型 = 类型;
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, new SocketMsg(OpCode.游戏模块, 玩家操作.删除物体, 数据));
            }
        }

        /// <summary>
        /// 登记到当前的网络物体组；联网后本方的物体取得本方玩家ID和物体ID，独立的物体通知其他玩家创建
        /// </summary>
        void 登记()
        {
            Dictionary<int, Dictionary<short, Dictionary<int, Transform>>> 表 = 多人游戏控制模块.网络物体组;
            // Returns early if the object is already in the current registry. This makes repeated
            // calls cheap and prevents a second create message.
            if (登记表 == 表)
            {
                return;
            }
            if (自动分配)
            {
                // 换了一局游戏，重新分配
                玩家ID = 0;
                自动分配 = false;
            }
            int 本方 = 本方玩家ID();
            // An ID of 0 or less means unassigned. An ID can only be assigned once the local
            // player ID is known, so until then the object stays unregistered until 登记 is called
            // again.
            if (玩家ID <= 0)
            {
                if (本方 <= 0)
                {
                    return;
                }
                自动分配 = true;
                Transform 所属 = 寻找所属物体();
                if (所属 != null)
                {
                    // 所属物体的子物体：两边都由同一个预制体创建，按在所属物体下的顺序编号
                    物体网络同步组件 所属组件 = 所属.GetComponent<物体网络同步组件>();
                    // A child takes its owner's player ID when the owner has one, and the local ID
                    // otherwise.
                    玩家ID = 所属组件 != null && 所属组件.玩家ID > 0 ? 所属组件.玩家ID : 本方;
                    // Negative IDs mark children: the first gets -1, the next -2, and so on. These
                    // IDs never send a create message and are never spawned by 网络_创建物体.
                    物体ID = -(子物体序号(所属) + 1);
                }
                else
                {
                    // 每局游戏（新的网络物体组）从 1 开始编号
                    if (计数表 != 表)
                    {
                        计数表 = 表;
                        物体ID计数 = 0;
                    }
                    玩家ID = 本方;
                    物体ID = ++物体ID计数;
                }
            }
            Dictionary<short, Dictionary<int, Transform>> 玩家物体;
            // The player and type levels are created the first time they are needed.
            if (!表.TryGetValue(玩家ID, out 玩家物体))
            {
                玩家物体 = new Dictionary<short, Dictionary<int, Transform>>();
                表.Add(玩家ID, 玩家物体);
            }
            if (!玩家物体.ContainsKey(类型))
            {
                玩家物体.Add(类型, new Dictionary<int, Transform>());
            }
            // 已登记的不再写入，多人游戏控制模块遍历网络物体组时也会调用到这里
            Transform 已登记;
            if (!玩家物体[类型].TryGetValue(物体ID, out 已登记) || !ReferenceEquals(已登记, transform))
            {
                // A different Transform already stored under this ID is overwritten, so the most
                // recent registration wins.
                玩家物体[类型][物体ID] = transform;
            }
            登记表 = 表;
            登记物体 = transform;
            // Cleared before the check below, so only an object that sent a create message will
            // send a delete message when it is destroyed.
            已通知创建 = false;

            // Only the local player's standalone objects that have a resource path announce
            // themselves to other players.
            if (玩家ID == 本方 && 物体ID > 0 && !string.IsNullOrEmpty(路径) && NetManager.Instance != null)
            {
                已通知创建 = true;
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, new SocketMsg(OpCode.游戏模块, 玩家操作.创建物体, 工具_获取物体创建数据()));
            }
        }

        /// <summary>
        /// 其他玩家的载具在本机被击中：伤害发给载具的主人（108），由他的玩家状态结算
        /// </summary>
        void 生命变化(伤害参数类 参数)
        {
            int 本方 = 本方玩家ID();
            // Reports only player vehicles (type 1) owned by another player while online. Local,
            // offline and unassigned objects send nothing here.
            if (类型 == 1 && 本方 > 0 && 玩家ID > 0 && 玩家ID != 本方 && NetManager.Instance != null)
            {
                伤害显示数据 数据 = new 伤害显示数据();
                数据.玩家ID = 玩家ID;
                数据.物体ID = 物体ID;
                数据.物体类型 = 类型;
                数据.伤害 = 参数.伤害;
                数据.伤害类型 = 参数.类型;
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, new SocketMsg(OpCode.游戏模块, 玩家操作.玩家生命变化, 数据));
            }
        }

        /// <summary>
        /// 最近的带网络组件的父物体，或本方载具
        /// </summary>
        Transform 寻找所属物体()
        {
            // Starts at the direct parent, never this object, and returns the nearest match. A
            // nested child therefore belongs to its closest networked ancestor.
            for (Transform 父物体 = transform.parent; 父物体 != null; 父物体 = 父物体.parent)
            {
                if (父物体 == 玩家状态.Player || 父物体.GetComponent<物体网络同步组件>() != null)
                {
                    return 父物体;
                }
            }
            return null;
        }

        int 子物体序号(Transform 所属)
        {
            int 序号 = 0;
            // Counts the networked components that come before this one in the owner's
            // GetComponentsInChildren order, inactive ones included, and skips the owner's own
            // component. For example, with owner, A, B, this, the count is 2 and the ID becomes
            // -3. Both sides need the same hierarchy for these numbers to match.
            foreach (物体网络同步组件 组件 in 所属.GetComponentsInChildren<物体网络同步组件>(true))
            {
                if (组件 == this)
                {
                    break;
                }
                if (组件.transform != 所属)
                {
                    序号++;
                }
            }
            return 序号;
        }

        static int 本方玩家ID()
        {
            // Uses Unity's bool test, so a missing or destroyed control module reads as 0, meaning
            // offline.
            return 多人游戏控制模块.脚本 ? 多人游戏控制模块.脚本.玩家ID : 0;
        }

        /// <summary>
        /// 本方控制的物体（单机时全部物体）返回 true，其他玩家的返回 false
        /// </summary>
        public bool 是否为主角控制()
        {
            登记();
            int 本方 = 本方玩家ID();
            // Offline play (local ID 0 or less) and still-unassigned objects both count as locally
            // controlled.
            return 本方 <= 0 || 玩家ID <= 0 || 玩家ID == 本方;
        }

        public 物体基础数据 工具_获取物体基础数据()
        {
            // Registers first so the data carries the assigned IDs, not zeros.
            登记();
            物体基础数据 数据 = new 物体基础数据();
            数据.玩家ID = 玩家ID;
            数据.物体ID = 物体ID;
            数据.物体类型 = 类型;
            // Position is multiplied by 100 here and divided by 100f in 设置位置. For example, x =
            // 1.23 is sent as 123.
            数据.位置 = new 坐标数据(transform.position.x * 100, transform.position.y * 100, transform.position.z * 100);
            // Rotation is sent as Euler angles in degrees, each in the range 0 to 360.
            数据.旋转 = new 坐标数据(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            return 数据;
        }

        public 物体创建数据 工具_获取物体创建数据()
        {
            物体基础数据 基础 = 工具_获取物体基础数据();
            物体创建数据 数据 = new 物体创建数据();
            数据.玩家ID = 基础.玩家ID;
            数据.物体ID = 基础.物体ID;
            数据.物体类型 = 基础.物体类型;
            数据.位置 = 基础.位置;
            数据.旋转 = 基础.旋转;
            数据.路径 = 路径;
            return 数据;
        }

        /// <summary>
        /// 按 玩家ID/物体类型/物体ID 找到网络物体，没有或已销毁时返回 null
        /// </summary>
        public static Transform 工具_寻找网络物体(物体信息 信息)
        {
            Dictionary<short, Dictionary<int, Transform>> 玩家物体;
            Dictionary<int, Transform> 物体组;
            Transform 物体;
            if (信息 != null && 多人游戏控制模块.网络物体组.TryGetValue(信息.玩家ID, out 玩家物体)
                && 玩家物体.TryGetValue(信息.物体类型, out 物体组) && 物体组.TryGetValue(信息.物体ID, out 物体) && 物体)
            {
                return 物体;
            }
            return null;
        }

        static void 设置位置(Transform 物体, 物体基础数据 数据)
        {
            // Position and rotation are optional independently, and only the parts present are
            // applied.
            if (数据.位置 != null)
            {
                物体.position = new Vector3(数据.位置.x / 100f, 数据.位置.y / 100f, 数据.位置.z / 100f);
            }
            if (数据.旋转 != null)
            {
                物体.eulerAngles = new Vector3(数据.旋转.x, 数据.旋转.y, 数据.旋转.z);
            }
        }

        /// <summary>
        /// 其他玩家的物体移到收到的位置和旋转
        /// </summary>
        public static void 网络_同步数据(物体基础数据 数据)
        {
            // Updates about the local player's own objects are ignored.
            if (数据.玩家ID == 本方玩家ID())
            {
                return;
            }
            Transform 物体 = 工具_寻找网络物体(数据);
            if (物体 != null)
            {
                设置位置(物体, 数据);
            }
        }

        /// <summary>
        /// 按资源路径创建其他玩家的物体并登记；已有的、子物体和没有路径的不创建
        /// </summary>
        public static void 网络_创建物体(物体创建数据 数据)
        {
            if (数据.物体ID < 0 || string.IsNullOrEmpty(数据.路径) || 工具_寻找网络物体(数据) != null)
            {
                return;
            }
            Transform 预制体 = Resources.Load(数据.路径, typeof(Transform)) as Transform;
            Transform 物体 = Instantiate(预制体);
            物体网络同步组件 组件 = 物体.GetComponent<物体网络同步组件>();
            if (组件 == null)
            {
                组件 = 物体.gameObject.AddComponent<物体网络同步组件>();
            }
            // IDs are set before 登记 so the object registers under the sender's keys. Because 玩家ID
            // is already positive, no new ID is assigned, and because the owner is another player,
            // no create message is sent back.
            组件.玩家ID = 数据.玩家ID;
            组件.类型 = 数据.物体类型;
            组件.物体ID = 数据.物体ID;
            组件.路径 = 数据.路径;
            组件.登记();
            // The parent is found through 数据.父物体. If none is found, the object stays at the scene
            // root.
            Transform 父物体 = 工具_寻找网络物体(数据.父物体);
            if (父物体 != null)
            {
                物体.SetParent(父物体);
            }
            // Applied after parenting, so the sent values are used as world position and rotation.
            设置位置(物体, 数据);
        }

        /// <summary>
        /// 销毁其他玩家的物体；玩家（类型 1）离开时连同他的全部网络物体
        /// </summary>
        public static void 网络_销毁物体(物体基础数据 数据)
        {
            Transform 物体 = 工具_寻找网络物体(数据);
            if (物体 != null)
            {
                Destroy(物体.gameObject);
            }
            Dictionary<short, Dictionary<int, Transform>> 玩家物体;
            // Destroy is deferred, so those objects' OnDestroy runs after the player level is
            // removed and finds nothing left to remove.
            if (数据.物体类型 == 物体类型.玩家 && 多人游戏控制模块.网络物体组.TryGetValue(数据.玩家ID, out 玩家物体))
            {
                foreach (Dictionary<int, Transform> 物体组 in 玩家物体.Values)
                {
                    foreach (Transform 玩家的物体 in 物体组.Values)
                    {
                        if (玩家的物体)
                        {
                            Destroy(玩家的物体.gameObject);
                        }
                    }
                }
                多人游戏控制模块.网络物体组.Remove(数据.玩家ID);
            }
        }

        /// <summary>
        /// 在网络物体上调用函数（SendMessage），有参数时带上参数
        /// </summary>
        public static void 调用物体函数(物体函数数据 数据)
        {
            Transform 物体 = 工具_寻找网络物体(数据);
            // The carried position and rotation are applied before the function is called.
            设置位置(物体, 数据);
            if (数据.数据 == null)
            {
                物体.SendMessage(数据.函数名称, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                物体.SendMessage(数据.函数名称, 数据.数据, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// 其他玩家的伤害或治疗数字，并更新他载具的生命（治疗发来的是回复后的生命，伤害发来的是受伤前的生命）
        /// </summary>
        public static void 伤害显示(伤害显示数据 数据)
        {
            Transform 物体 = 工具_寻找网络物体(数据);
            // The number appears at the sent position (divided by 100) if one is given, otherwise
            // at the object, or at the world origin if neither exists.
            Vector3 坐标 = 物体 != null ? 物体.position : Vector3.zero;
            if (数据.位置 != null)
            {
                坐标 = new Vector3(数据.位置.x / 100f, 数据.位置.y / 100f, 数据.位置.z / 100f);
            }
            伤害显示_生成.生成(数据.伤害, 数据.伤害类型, 坐标);
            if (物体 == null)
            {
                return;
            }
            敌人属性 属性 = 物体.GetComponent<敌人属性>();
            if (属性 != null)
            {
                // A negative 伤害 means healing, and the value sent is already the result. Damage is
                // subtracted from the pre-hit value and floored at 0. For example, 当前生命值 80 with
                // 伤害 30 gives 50, and 伤害 100 gives 0.
                int 生命 = 数据.伤害 < 0 ? 数据.当前生命值 : System.Math.Max(0, 数据.当前生命值 - 数据.伤害);
                属性.设置生命(生命, 数据.最大生命值);
            }
            Rigidbody 刚体 = 物体.GetComponent<Rigidbody>();
            if (数据.推力 != null && 刚体 != null)
            {
                // 推力 arrives multiplied by 100 and replaces the current velocity outright.
                刚体.velocity = new Vector3(数据.推力.x / 100f, 数据.推力.y / 100f, 数据.推力.z / 100f);
            }
        }
    }
}
