/*
 * A Unity component that asks the server to create a user on Start, then keeps one spawned
 * Transform per role name in localDic. InstantiateUser spawns names it has not seen from
 * gameObjectPrefab and repositions known ones, attaching MyInput only to the object named
 * SelfName. MoveUser updates a single known role. SetSelfName must run before the InstantiateUser
 * call that first spawns the local role, or no MyInput is ever attached to it.
 */
using Protocol.Dto;
using System.Collections.Generic;
using UnityEngine;
using Protocol.Code;

namespace 客户端
{
    public class GameInit : MonoBehaviour
    {

        public GameObject gameObjectPrefab = null;//声明游戏对象
        public static GameInit Instance;
        public Dictionary<string, Transform> localDic = new Dictionary<string, Transform>();//声明以“名字-游戏对象”方式存储的字典
        public string SelfName;

        private void Awake()
        {
            Instance = this;
        }

        public void Start()
        {
            // The create-user request carries an empty string as its value.
            SocketMsg socketMsg = new SocketMsg(OpCode.USER, USERCode.CreatUser, "");
            NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);//发送连接请求
        }

        //拿到自己的名字方法
        public void SetSelfName(string s)//获取服务器返回的name信息
        {
            SelfName = s;
        }

        //生成人物方法
        public void InstantiateUser(Dictionary<string, RoleTransformDto> v)
        {
            foreach (string name in v.Keys)//遍历v的Key值（“名字-游戏对象”字典的Key值，即游戏对象的名字）
            {
                RoleTransformDto roleTransform = v[name];//根据Key值指针指向对应游戏对象的位置信息
                // Names are the keys, so a name seen before is only moved and is never spawned
                // again.
                if (!localDic.ContainsKey(name))//本地字典中不含游戏对象名字
                {
                    GameObject entityGameObject = Instantiate(gameObjectPrefab);//创建游戏对象
                    entityGameObject.name = name;//给游戏对象命名
                    var pos = new Vector3(roleTransform.X, roleTransform.Y, roleTransform.Z);
                    entityGameObject.transform.position = pos;
                    var rot = new Vector3(roleTransform.RX, roleTransform.RY, roleTransform.RZ);
                    // Instantiate without a parent places the object at the root, where local and
                    // world euler angles match, so this agrees with the eulerAngles set in the
                    // update branch.
                    entityGameObject.transform.localEulerAngles = rot;
                    localDic[name] = entityGameObject.transform;
                    if (name == SelfName)//添加控制脚本，控制游戏对象移动
                    {
                        var myInput = entityGameObject.AddComponent<MyInput>();
                        myInput.selfNmae = SelfName;
                        myInput.selfTransform = entityGameObject.transform;
                    }
                }
                else
                {
                    Vector3 pos = new Vector3(roleTransform.X, roleTransform.Y, roleTransform.Z);
                    Vector3 rot = new Vector3(roleTransform.RX, roleTransform.RY, roleTransform.RZ);
                    localDic[name].position = pos;
                    localDic[name].eulerAngles = rot;
                }
            }
        }

        //移动人物方法
        //本地收到其他角色移动时的位置反馈信息
        public void MoveUser(string n, RoleTransformDto rPos)
        {
            Vector3 pos = new Vector3(rPos.X, rPos.Y, rPos.Z);
            Vector3 rot = new Vector3(rPos.RX, rPos.RY, rPos.RZ);
            if (localDic.ContainsKey(n))//如果本地字典中有收到的名字n
            {
                localDic[n].position = pos;
                localDic[n].eulerAngles = rot;
            }
            else
            {
                // Unknown names are only logged; MoveUser never spawns a role.
                print("本地没有这个角色" + n);
            }
        }
    }
}
