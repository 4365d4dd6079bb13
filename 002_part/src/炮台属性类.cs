/// <summary>
/// Plain data holders: 炮台属性类 pairs an ID with a level, and 配件升级类 records that 数量 copies of item ID
/// combine into 合成ID.
/// </summary>
public class 炮台属性类 {

    public 炮台属性类(int ID, int 等级) {
        this.ID = ID;
        this.等级 = 等级;
    }

    public int ID {
        get;
        set;
    }

    public int 等级 {
        get;
        set;
    }
}
public class 配件升级类 {
    public 配件升级类(int ID, int 数量, int 合成ID) {
        this.ID = ID;
        this.数量 = 数量;
        this.合成ID = 合成ID;
    }

    public int ID {
        get;
        private set;
    }

    public int 数量 {
        get;
        private set;
    }
    public int 合成ID {
        get;
        private set;
    }
}
