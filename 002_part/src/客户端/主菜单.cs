using UnityEngine.SceneManagement;

namespace 客户端
{
    /// <summary>
    /// Scene loading for the main menu and the server's replies.
    /// </summary>
    public static class 主菜单
    {
        public static void 载入场景(int 场景)
        {
            SceneManager.LoadSceneAsync(场景);
        }
    }
}
