using System.IO;
using UnityEngine;

/// <summary>
/// Saves and reads text files in a folder under the persistent data path.
/// </summary>
public static class 文件保存与读取
{
    public static void 保存(string 内容, string 目录, string 名)
    {
        string 文件夹 = Path.Combine(Application.persistentDataPath, 目录);
        Directory.CreateDirectory(文件夹);
        File.WriteAllText(Path.Combine(文件夹, 名), 内容);
    }

    /// <summary>
    /// Returns null when nothing was saved under this name.
    /// </summary>
    public static string 读取(string 目录, string 名)
    {
        string 路径 = Path.Combine(Path.Combine(Application.persistentDataPath, 目录), 名);
        if (!File.Exists(路径))
        {
            return null;
        }
        return File.ReadAllText(路径);
    }
}
