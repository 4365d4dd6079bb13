/*
 * Client side of multiplayer sync. After a level loads, it resets its state and sends a 加入游戏
 * request with the chosen 载具ID. The reply, handled in 加入游戏, sets 玩家ID, and from then on
 * FixedUpdate sends this player's position and rotation every physics step. Remote players are
 * spawned by 生成其他玩家, and each player's synced objects are kept in the static nested dictionary
 * 网络物体组, which 获取当前游戏所有数据 walks to answer another client's request for the current game state.
 */
using UnityEngine;
using Protocol.Dto;
using Protocol.Code;
using System.Collections.Generic;


namespace 客户端
{
    class 多人游戏控制模块 : MonoBehaviour
    {
        /// <summary>
        /// Awake sets this to the latest instance, and the server message handler reaches this
        /// object through it.
        /// </summary>
        public static 多人游戏控制模块 脚本;
        [HideInInspector] public int 玩家ID = 0;                         //本方玩家的ID

        // 网络对象组
        /// <summary>
        /// 网络物体组字典表</br>
        /// <玩家ID,<对象类型,<对象ID,对象>>>
        /// <para>对象类型>> 1：载具</para>
        /// </summary>
        public static Dictionary<int, Dictionary<short, Dictionary<int, Transform>>> 网络物体组 = new Dictionary<int, Dictionary<short, Dictionary<int, Transform>>>();

        //重载函数
        void OnLevelWasLoaded(int level)
        {

            //游戏开始时会加入游戏并获得一个玩家ID。
            玩家ID = 0;
            // Replacing the dictionary drops every entry from the previous level, so the same
            // player IDs can be added again without a duplicate-key exception.
            网络物体组 = new Dictionary<int, Dictionary<short, Dictionary<int, Transform>>>();
            // Without a connected client, 玩家ID stays 0, which keeps 上传数据 from sending anything.
            if (NetManager.Instance != null  && NetManager.Instance.client != null)
            {
                玩家数据 玩家数据 = new 玩家数据();
                玩家数据.载具ID = 加载机型.加载机型ID;


                SocketMsg socketMsg = new SocketMsg(OpCode.游戏模块, 玩家操作.加入游戏, 玩家数据);
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
            }
            else
            {
                玩家ID = 0;
            }
        }

        void Awake()
        {
            脚本 = this;
        }


        void FixedUpdate()
        {
            上传数据();
        }

        void 上传数据()
        {
            // A value of 0 means no 加入游戏 reply has been handled yet, so nothing is uploaded before
            // the server assigns an ID.
            if (玩家ID > 0)
            {
                //发送玩家自身数据
                玩家自身数据();
			}
		}


    //发送玩家自身数据
    void 玩家自身数据()
    {
        物体基础数据 玩家数据 = new 物体基础数据();


        玩家数据.玩家ID = 玩家ID;
        玩家数据.物体类型 = 物体类型.玩家;
        Transform 玩家 = 玩家状态.Player;
        // If 玩家状态.Player is null, the record is still sent, with only 玩家ID and 物体类型 set.
        if (玩家 != null)
        {
            坐标数据 玩家坐标 = new 坐标数据();
            // Positions are sent as integer hundredths truncated toward zero, so x = 12.345
            // becomes 1234 and any value between -0.01 and 0.01 becomes 0.
            玩家坐标.x = (int)(玩家.position.x * 100);
            玩家坐标.y = (int)(玩家.position.y * 100);
            玩家坐标.z = (int)(玩家.position.z * 100);
            坐标数据 玩家旋转 = new 坐标数据();
            // Rotation is truncated to whole degrees of eulerAngles, which Unity reports in the
            // range 0 to 360, so 359.8 becomes 359.
            玩家旋转.x = (int)(玩家.eulerAngles.x);
            玩家旋转.y = (int)(玩家.eulerAngles.y);
            玩家旋转.z = (int)(玩家.eulerAngles.z);
            玩家数据.位置 = 玩家坐标;
            玩家数据.旋转 = 玩家旋转;
        }
        
        // The record travels as bytes; incoming records of this kind are turned back into objects
        // with 物体基础数据.反序列化 in the server handler.
        byte[] data = 物体基础数据.序列化(玩家数据);
        SocketMsg socketMsg = new SocketMsg(OpCode.游戏模块, 玩家操作.物体基础数据同步, data);
        NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
    }

        //加入游戏
        public void 加入游戏(玩家数据 val)
        {
            // Each player gets one inner dictionary per object type, 1 to 5. Add throws if this ID
            // is already present, so a repeated ID within one level raises an exception.
            网络物体组.Add(val.玩家ID, new Dictionary<short, Dictionary<int, Transform>>());
            网络物体组[val.玩家ID].Add(4, new Dictionary<int, Transform>());
            网络物体组[val.玩家ID].Add(3, new Dictionary<int, Transform>());
            网络物体组[val.玩家ID].Add(2, new Dictionary<int, Transform>());
            网络物体组[val.玩家ID].Add(1, new Dictionary<int, Transform>());
            网络物体组[val.玩家ID].Add(5, new Dictionary<int, Transform>());

            玩家ID = val.玩家ID;

            系统消息面板.脚本.添加消息("玩家ID:" + 玩家ID, 5f);
        }

        //生成其他玩家
        public void 生成其他玩家(玩家数据[] val)
        {
            if (val == null)
            {
                return;
            }
            Debug.Log("生成其他玩家" + val.Length);

            foreach (玩家数据 玩家 in val)
            {
                机型参数类 机型 = 字典.机型[玩家.载具ID];
                Transform 角色 = Instantiate<Transform>(机型.物体);
                // Every 技能基础 component on the copy and its children is destroyed; Destroy takes
                // effect at the end of the frame, not immediately.
                技能基础[] 技能集合 = 角色.GetComponentsInChildren<技能基础>();
                foreach (技能基础 技能 in 技能集合)
                {
                    Destroy(技能);
                }
                角色.gameObject.AddComponent<友方属性>();
                int 血量 = 机型.基础生命;
                // The prefab must carry 敌人属性; otherwise 属性 is null and the next line throws.
                敌人属性 属性 = 角色.GetComponent<敌人属性>();
                属性.设置生命(血量, 血量);
                属性.图标 = Resources.Load(机型.图片地址, typeof(Sprite)) as Sprite;
                属性.图标类型 = 图标显示类型.友方图标;

                角色.tag = "友方";

                if (角色)
                {
                    Debug.Log("生成其他玩家:" + 角色.name);
                }

                网络物体组.Add(玩家.玩家ID, new Dictionary<short, Dictionary<int, Transform>>());
                网络物体组[玩家.玩家ID].Add(4, new Dictionary<int, Transform>());
                网络物体组[玩家.玩家ID].Add(3, new Dictionary<int, Transform>());
                网络物体组[玩家.玩家ID].Add(2, new Dictionary<int, Transform>());
                网络物体组[玩家.玩家ID].Add(1, new Dictionary<int, Transform>());
                网络物体组[玩家.玩家ID].Add(5, new Dictionary<int, Transform>());

                物体网络同步组件 角色网络组件 = 角色.gameObject.AddComponent<物体网络同步组件>();
                角色网络组件.玩家ID = 玩家.玩家ID;
                // The vehicle is registered under type 1 with object ID 0, which matches the 类型 =
                // 1 set on its sync component.
                角色网络组件.类型 = 1;
                网络物体组[玩家.玩家ID][1].Add(0, 角色);
            }
        }

        //获取当前游戏的所有数据
        public void 获取当前游戏所有数据(同步数据包 val)
        {
            List<物体创建数据> 数据列表 = new List<物体创建数据>();

            //全局进入到每一个网络对象
            foreach (KeyValuePair<int, Dictionary<short, Dictionary<int, Transform>>> 玩家物体 in 网络物体组)
            {
                foreach (KeyValuePair<short, Dictionary<int, Transform>> 物体组 in 玩家物体.Value)
                {
                    foreach (KeyValuePair<int, Transform> 物体 in 物体组.Value)
                    {
                        // A destroyed Unity object compares as false, so stale entries are skipped
                        // rather than removed.
                        if (物体.Value)
                        {
                            // Any exception is logged for that object alone, and the walk goes on
                            // with the rest.
                            try
                            {

                                物体网络同步组件 网络物体 = 物体.Value.GetComponent<物体网络同步组件>();
                                if (网络物体 != null)
                                {
                                    物体创建数据 数据 = 网络物体.工具_获取物体创建数据();
                                    //寻找这个对象是否是父物体下的子物体，如果是的话，添加父物体
                                    //（用于子物体保存父物体相对位置的情况）
                                    Transform 父物体 = 物体.Value.parent;
                                    // Climbs the hierarchy to the nearest ancestor that has a
                                    // 物体网络同步组件, passing over ancestors without one; the search
                                    // ends at the first such ancestor, whether or not a parent
                                    // gets recorded.
                                    while (父物体 != null)
                                    {
                                        物体网络同步组件 父网络物体 = 父物体.GetComponent<物体网络同步组件>();

                                        //如果当前物体没有网络控制组件，继续寻找该对象的父对象
                                        if (父网络物体 == null)
                                        {
                                            父物体 = 父物体.parent;
                                            continue;//继续循环
                                        }

                                        //如果获取到的这个物体不是属于玩家的，跳出循环
                                        if (父网络物体.玩家ID <= 0)
                                        {
                                            break;//跳出循环
                                        }

                                        // This is reached only for an ancestor with 玩家ID above 0.
                                        // An ancestor at 0 or below breaks out earlier and leaves
                                        // 父物体 unset, so the object is sent without a parent.
                                        数据.父物体 = new 物体信息();
                                        数据.父物体.物体ID = 父网络物体.物体ID;
                                        数据.父物体.物体类型 = 父网络物体.类型;
                                        数据.父物体.玩家ID = 父网络物体.玩家ID;

                                        break;//跳出循环
                                    }
                                    Debug.Log("打包数据:" + 数据.玩家ID + "/" + 数据.物体类型 + "/" + 数据.物体ID + "/" + 数据.路径);
                                    数据列表.Add(数据);
                                }

                            }
                            catch (System.Exception e)
                            {
                                Debug.LogError(e);
                            }
                        }
                    }
                }
            }
            // The packet that arrived is filled in and sent back, keeping its 指定玩家ID so the
            // requesting client can recognise the answer.
            val.数据 = 数据列表.ToArray();

            SocketMsg socketMsg = new SocketMsg(OpCode.游戏模块, 玩家操作.获取当前游戏所有数据, val);
            NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
        }

        //玩家生命变化
        public void 玩家生命变化(伤害显示数据 val)
        {
            // Only records of type 玩家 change local health; the damage is passed on with null
            // sources and 阵营.敌人.
            if (val.物体类型 == 物体类型.玩家)
            {
                玩家状态.生命变化(new 伤害参数类(val.伤害, val.伤害类型, null, null, null, 阵营.敌人));
            }
        }

    }
}
