using System.Collections.Generic;
using UnityEngine;
using Protocol.Code;
using Protocol.Dto;

namespace 客户端
{
    public class MyInput : MonoBehaviour
    {
        public string selfNmae;//角色
        public Transform selfTransform; //自身的transform
        public float MoveSpeed = 10f;

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            float horizontal = Input.GetAxis("Horizontal");
            float vertical = Input.GetAxis("Vertical");
            // Sends only while an axis is non-zero, so a player standing still produces no
            // traffic.
            if (horizontal != 0 || vertical != 0)
            {
                RoleTransformDto p = new RoleTransformDto();
                // The next position is computed from the axes, but the local transform is not
                // moved here. Height is carried over unchanged.
                Vector3 nextPos = new Vector3(selfTransform.position.x + horizontal * MoveSpeed * Time.deltaTime, selfTransform.position.y, selfTransform.position.z + vertical * MoveSpeed * Time.deltaTime);
                p.X = nextPos.x;
                p.Y = nextPos.y;
                p.Z = nextPos.z;

                // The receiver reads this list by position: name first, then the position.
                List<object> t = new List<object>();
                t.Add(selfNmae);
                t.Add(p);

                SocketMsg socketMsg = new SocketMsg(OpCode.USER, USERCode.MoveUser, t);
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
            }
        }
    }
}
