/*
 * Holds a lazily created shared instance with the own role name and a dictionary of
 * RoleTransformDto keyed by string; the dictionary starts empty and nothing here fills it.
 */
using System.Collections.Generic;
using Protocol.Dto;

namespace 客户端
{

    public class RoleCenter
    {
        private static RoleCenter roleCenter;

        public static RoleCenter instance
        {
            get
            {
                if (roleCenter == null)
                { roleCenter = new RoleCenter(); }
                return roleCenter;
            }
        }
        public string nameSelf;
        public Dictionary<string, RoleTransformDto> RoleTransformDtolist;
        /// <summary>
        /// The constructor is public, so instances other than the shared one can also be created.
        /// </summary>
        public RoleCenter()
        {
            RoleTransformDtolist = new Dictionary<string, RoleTransformDto>();
        }


        public void GetUser(Dictionary<string, RoleTransformDto> value)
        {
            
        }

    }

}
