/*
 * Draws the player HUD from static 玩家状态 values. Update eases the health and energy bars toward
 * their current ratios and writes their numbers, materials and energy generation. 状态显示刷新 runs
 * every 0.1 s to tint difficulty and city threat.
 */
using UnityEngine;
using UnityEngine.UI;

public class 玩家状态显示 : MonoBehaviour
{
    [SerializeField]
    private Image 血量;
    [SerializeField]
    private Image 能量;
    [SerializeField]
    private Text 材料;
    [SerializeField]
    private Image 威胁;
    [SerializeField]
    private Text 难度;


    Text 能量生成;
    Text 血量text;
    Text 能量text;

    // Start is called before the first frame update
    void Start()
    {
        血量text = 血量.transform.parent.Find("Text").GetComponent<Text>();
        能量text = 能量.transform.parent.Find("Text").GetComponent<Text>();
        能量生成 = 能量.transform.parent.Find("能量生成").GetComponent<Text>();

        // The refresh is bound to the method's name as a string, so renaming 状态显示刷新 silently stops
        // it.
        InvokeRepeating("状态显示刷新", 0, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (玩家状态.生命 <= 0)
        {
            血量.fillAmount = 0;
        }
        if (玩家状态.生命 == 玩家状态.最大生命)
        {
            血量.fillAmount = 1;
        }
        else
        {
            // The bar moves a tenth of the remaining gap each frame. With health at 50 of 100 it
            // goes 1, 0.95, 0.905 and so on.
            血量.fillAmount = Mathf.Lerp(血量.fillAmount, (float)玩家状态.生命 / (float)玩家状态.最大生命, 0.1f);
        }



        if (玩家状态.能量 <= 0)
        {
            能量.fillAmount = 0;
        }
        if (玩家状态.能量 >= 玩家状态.最大能量)
        {
            能量.fillAmount = 1;
        }
        else
        {
            能量.fillAmount = Mathf.Lerp(能量.fillAmount, (float)玩家状态.能量 / (float)玩家状态.最大能量, 0.1f);
        }

        材料.text = 玩家状态.材料.ToString();

        string 符号 = "";
        // Negative values already carry their own minus sign from ToString, and zero gets no sign.
        if (玩家状态.能量生成 > 0)
            符号 = "+";

        能量生成.text = 符号 + 玩家状态.能量生成.ToString();

        // The numbers come from the eased fill, so they count along with the bar: a fill of 0.95
        // with a maximum of 100 shows "95 / 100".
        血量text.text = (int)(血量.fillAmount * 玩家状态.最大生命) + " / " + 玩家状态.最大生命;
        能量text.text = (int)(能量.fillAmount * 玩家状态.最大能量) + " / " + 玩家状态.最大能量;

    }

    void 状态显示刷新()
    {
        难度.text = 玩家状态.困难等级 + "级";
        // Each difficulty level fades green and blue by 5, down to red from level 51 on.
        int color = 255 - 玩家状态.困难等级 * 5;
        if (color < 0) color = 0;
        难度.color = new Color32(0xff, (byte)color, (byte)color, 0xff);

        // Threat is on a 0 to 100 scale. At 50 the bar is half full and the green and blue
        // channels are 255 - 127 = 128.
        威胁.fillAmount = 玩家状态.城市威胁度 / 100f;

        color = 255 - (int)(玩家状态.城市威胁度 * 2.55f);
        威胁.color = new Color32(0xff, (byte)color, (byte)color, 0xff);
    }
}
