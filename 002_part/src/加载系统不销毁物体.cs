/*
 * Keeps this object and every object in 不销毁物体 alive across scene loads, and holds two logging
 * helpers for object sync data.
 */
using UnityEngine;
using Protocol.Code;
using 客户端;

public class 加载系统不销毁物体 : MonoBehaviour
{
    public GameObject[] 不销毁物体;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        foreach (GameObject 物体 in 不销毁物体)
        {
            DontDestroyOnLoad(物体);
        }
    }

	private void 数据长度(object val)
	{
		// Builds the full socket packet for an object-sync message and logs its byte size through
		// the error log.
		byte[] bytes = EncodeTool.EncodePacket(EncodeTool.EncodeMsg(new SocketMsg(OpCode.游戏模块, 玩家操作.物体基础数据同步, val)));
		Debug.LogError(">>>>>>>>>>发送长度:" + bytes.Length);
	}

	private void 输出(Protocol.Dto.物体基础数据 val)
	{
		string str = "输出:>>>";
		if (val!=null)
		{
			str = str + " 玩家ID:" + val.玩家ID;
			str = str + " 物体ID:" + val.物体ID;
			str = str + " 物体类型:" + val.物体类型;
			if (val.位置!=null)
			{
				str = str + "val.位置:" + val.位置.x + "," + val.位置.y + "," + val.位置.z;
			}
			if (val.旋转!=null)
			{
				str = str + "val.位置:" + val.旋转.x + "," + val.旋转.y + "," + val.旋转.z;
			}
		}
		Debug.Log(str);
	}

	// 开始时执行一次
	void Start() { }

	// 更新时执行 用于动作
	void Update() { }

	// 标准帧更新 用于物理
	void FixedUpdate() { }
}
