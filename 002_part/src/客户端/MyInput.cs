/*
 * Each frame, reads the Horizontal and Vertical axes and, when either is non-zero, sends selfNmae
 * and the position the role would reach as a USER/MoveUser message; selfTransform itself is not
 * moved here, only the requested position goes out.
 */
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
            // Frames with no axis input send nothing.
            if (horizontal != 0 || vertical != 0)
            {
                RoleTransformDto roleTransform = new RoleTransformDto();
                // The step on each axis is axis × MoveSpeed × deltaTime, so axis 1 with MoveSpeed
                // 10 at deltaTime 0.02 adds 0.2 to x or z, while y is kept.
                Vector3 nextPos = new Vector3(selfTransform.position.x + horizontal * MoveSpeed * Time.deltaTime, selfTransform.position.y, selfTransform.position.z + vertical * MoveSpeed * Time.deltaTime);
                roleTransform.X = nextPos.x;
                roleTransform.Y = nextPos.y;
                roleTransform.Z = nextPos.z;

                // The payload is a two-item list, with the name first and the transform second.
                List<object> moveData = new List<object>();
                moveData.Add(selfNmae);
                moveData.Add(roleTransform);

                SocketMsg socketMsg = new SocketMsg(OpCode.USER, USERCode.MoveUser, moveData);
                NetManager.Instance.Execute((int)Event_Code.SEND_MESSAGE, socketMsg);
            }
        }
    }
}
