using System;

namespace Protocol.Dto
{
    /// <summary>
    /// 角色数据模型
    /// </summary>
    [Serializable]
    public class RoleModelDto
    {
        /// <summary>
        /// 角色id
        /// </summary>
        public int idrole;
        /// <summary>
        /// 玩家账号
        /// </summary>
        public string username;

        /// <summary>
        /// 角色类型
        /// </summary>
        public int roleIndex;
        /// <summary>
        /// 角色名字
        /// </summary>
        public string roleName;
        /// <summary>
        /// 最大HP
        /// </summary>
        public int MAXHP;
        /// <summary>
        /// 最大SP
        /// </summary>
        public int MAXSP;
        /// <summary>
        /// 玩家金币数
        /// </summary>
        public int Gold;
        /// <summary>
        /// 等级
        /// </summary>
        public int LV;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreatTime;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public RoleModelDto()
        {

        }
        /// <summary>
        /// 有参构造函数
        /// </summary>
        public RoleModelDto(int idrole, string username, int roleIndex, string roleName, int MAXHP, int MAXSP, int Gold, int LV)
	    {
            this.idrole = idrole;
            this.username = username;
            this.roleIndex = roleIndex;
            this.roleName = roleName;
            this.MAXHP = MAXHP;
            this.MAXSP = MAXSP;
            this.Gold = Gold;
            this.LV = LV;
        }
    }
}
