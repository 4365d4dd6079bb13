/*
 * Shows a plain int and an ObscuredInt side by side, both as static fields and as dictionary
 * values, all starting from the same number. Update redraws the four labels every frame, and the
 * two buttons decrement the plain and obscured copies together so they can be compared while they
 * change.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 防作弊测试 : MonoBehaviour
{
    public static int PH = 458461328;
    public static ObscuredInt PH_防作弊 = 458461328;
    [SerializeField] Text 整数;
    [SerializeField] Text 整数防作弊;
    [SerializeField] Text 列表;
    [SerializeField] Text 列表防作弊;
    public static Dictionary<int, int> dic = new Dictionary<int, int>();
    public static Dictionary<int, ObscuredInt> dic_防作弊 = new Dictionary<int, ObscuredInt>();

    public void Awake()
    {
        dic.Add(1, 458461328);
        dic_防作弊.Add(1, 458461328);
    }
    // Update is called once per frame
    void Update()
    {
        整数.text = PH.ToString();
        整数防作弊.text = PH_防作弊.ToString();

        列表.text = dic[1].ToString();
        列表防作弊.text = dic_防作弊[1].ToString();
    }

    public void 整数修改()
    {
        PH--;
        PH_防作弊--;
    }

    public void 列表修改()
    {
        dic[1]--;
        dic_防作弊[1]--;
    }
}
