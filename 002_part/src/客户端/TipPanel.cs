/*
 * Single message dialog: Awake stores the component in the static instance and hides it, OpenTip
 * shows it with the given text, and the OK button hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace 客户端
{
public class TipPanel : MonoBehaviour
{
    public Text TextContent;

    public Button ButtonOK;

    /// <summary>
    /// Other panels reach the dialog through this field; it stays null until this Awake has run.
    /// </summary>
    public static TipPanel instance;

    private void Awake()
    {
        instance = this;

        this.gameObject.SetActive(false);
    }

    private void Start()
    {
        ButtonOK.onClick.AddListener(delegate {
            this.gameObject.SetActive(false);
        });
    }

    public void OpenTip(string s)
    {
        this.gameObject.SetActive(true);
        TextContent.text = s;

    }
}
}
