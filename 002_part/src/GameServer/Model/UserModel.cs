/*
 * Holds a user's record, tied to an account by AccountId. A new user starts with Been 10000, level
 * 1, and zero experience, wins, losses and runs.
 */
namespace GameServer.Model
{
    public class UserModel
    {
        public int Id;
        public string Name;
        public int Been;
        public int WinCount;
        public int LoseCount;
        public int RunCount;
        public int Lv;
        public int Exp;
        public int AccountId;

        //构造函数
        public UserModel(int id, string name, int accountId)
        {
            this.Id = id;
            this.Name = name;
            this.Been = 10000;
            this.WinCount = 0;
            this.LoseCount = 0;
            this.RunCount = 0;
            this.Lv = 1;
            this.Exp = 0;
            this.AccountId = accountId;
            
        }  
    }

}
