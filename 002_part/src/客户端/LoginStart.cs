using UnityEngine;
using UnityEngine.SceneManagement;

namespace 客户端
{
    // 为了缩短加载进度条加载的时间，加快游戏的开始速度。 需要使用LoginStart  进行加载，直接把LoginStart 放置到需要优先加载的场景中
   public class LoginStart : MonoBehaviour
    {
        /// <summary>
        /// Loads build index 1 straight away, so this scene must sit at index 0 and stay light.
        /// </summary>
        void Start()
        {
            SceneManager.LoadScene(1);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
