/*
 * Keeps a game window canvas and a set of objects alive across scene loads, and switches them by
 * scene index: scene 1 hides the window and deactivates the objects, and any other scene shows and
 * reactivates them.
 */
using UnityEngine;

public class 游戏窗口控制 : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup 游戏窗口;

    [SerializeField]
    private GameObject[] 主菜单关闭物体;

    private void OnLevelWasLoaded(int level)
    {
        if (level == 1)
        {
            游戏窗口.alpha = 0;
            游戏窗口.blocksRaycasts = false;
            游戏窗口.interactable = false;
            foreach (GameObject 当前 in 主菜单关闭物体)
            {
                当前.SetActive(false);
            }
        }
        else
        {
            游戏窗口.alpha = 1;
            游戏窗口.blocksRaycasts = true;
            游戏窗口.interactable = true;
            foreach (GameObject 当前 in 主菜单关闭物体)
            {
                当前.SetActive(true);
            }
        }
    }

    // Start is called before the first frame update
    void Start() {

        // Without these calls the loaded scene would destroy the objects that OnLevelWasLoaded
        // later toggles.
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(游戏窗口);

        foreach (GameObject 当前 in 主菜单关闭物体)
        {
            DontDestroyOnLoad(当前);
        }

    }

    // Update is called once per frame
    void Update() {
   
    }

}
