/*
 * Dispatches user messages by sub-code to GameInit. A create message sets the local player's name,
 * a get message spawns users from a name-to-transform map, and a move message updates one user's
 * transform. Each value is cast to the type its sub-code implies, so a payload of the wrong type
 * throws InvalidCastException.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol.Code;


namespace 客户端
{
    public class USERHandler : HandlerBase
    {
        public override void OnReceive(int subCode, object value)
        {
            // Sub-codes other than these three fall through with no action.
            switch (subCode)
            {         
                case USERCode.MoveUser:
                    MoveUser((List<object>)value);
                    break;
                case USERCode.GetUser:
                    GetUser((Dictionary<string, Protocol.Dto.RoleTransformDto>)value);
                    break;
                case USERCode.CreatUser:
                    CreatUser((string)value);                  
                    break;
            }
        }

        private void CreatUser(string  name)
        {
            GameInit.Instance.SetSelfName(name); 
        }
        private void GetUser(Dictionary<string, Protocol.Dto.RoleTransformDto> roleTransforms)
        {
            GameInit.Instance.InstantiateUser(roleTransforms);
        }
        private void MoveUser(List<object> list)
        {
            // The list must hold the user name at index 0 and the transform DTO at index 1; a
            // shorter list throws.
            string name = (string)list[0];
            Protocol.Dto.RoleTransformDto roleTransform = ((Protocol.Dto.RoleTransformDto)list[1]);
            GameInit.Instance.MoveUser(name,roleTransform);
        }
    }
}
