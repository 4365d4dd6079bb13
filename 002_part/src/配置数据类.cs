/// <summary>
/// The settings written to the config file. Volumes are doubles, which LitJson writes and reads.
/// </summary>
public class 配置数据类
{
    public double 主音量;
    public double 音效音量;
    public double 音乐音量;
    public string 版本;
}
