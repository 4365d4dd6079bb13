/*
 * Holds plain data for an account (id, account name, password) and for a serializable role. A role
 * is converted into Protocol.Dto.RoleModelDto by copying its fields one by one.
 */
namespace GameServer.Model
{
    public class AccountModel
    {
        public int Id;
        public string Account;
        public string Password;

        //构造函数
        public AccountModel(int id, string account, string password)
        {
            this.Id = id;
            this.Account = account;
            this.Password = password;
        }
    }



    /// <summary>
    /// 可序列化：角色信息
    /// </summary>
    /// 
    [System.Serializable]
    public class RoleModel
    {
        public int idrole;
        public string username;
        public int roleIndex;
        public string roleName;

        public int MAXHP;
        public int MAXSP;

        public int Gold;

        public int LV;

        public System.DateTime CreatTime;




        public RoleModel() { }
        /// <summary>
        /// CreatTime is not a parameter here, so it keeps default(DateTime) unless it is assigned
        /// afterwards.
        /// </summary>
        public RoleModel(int idrole, string username, int roleIndex, string roleName, int MAXHP, int MAXSP, int Gold, int LV) {
            this.idrole = idrole;
            this.username = username;
            this.roleIndex = roleIndex;
            this.roleName = roleName;
            this.MAXHP = MAXHP;
            this.MAXSP = MAXSP;
            this.Gold = Gold;
            this.LV = LV;
        }

        /// <summary>
        /// Every field, CreatTime included, is copied across. A field later added to RoleModel is
        /// not carried into the DTO unless a line is added here.
        /// </summary>
        public Protocol.Dto.RoleModelDto TORoleModelDto()
        {
            Protocol.Dto.RoleModelDto roleModelDto = new Protocol.Dto.RoleModelDto();
            roleModelDto.idrole = this.idrole;
            roleModelDto.username = this.username;
            roleModelDto.roleIndex = this.roleIndex;
            roleModelDto.roleName = this.roleName;
            roleModelDto.MAXHP = this.MAXHP;
            roleModelDto.MAXSP = this.MAXSP;
            roleModelDto.Gold = this.Gold;
            roleModelDto.LV = this.LV;

            roleModelDto.CreatTime = this.CreatTime;
            return roleModelDto;
        }

    }
}
