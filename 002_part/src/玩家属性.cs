/*
 * Manages a static four-slot item list shared by every instance. 获得道具 scans the slots for items
 * with the incoming ID. If 字典.配件升级 has a recipe and enough copies are held, those slots are
 * emptied and the combined item is acquired recursively. Otherwise the item fills the first empty
 * slot, and the method returns whether it was placed.
 */
using System.Collections.Generic;


using UnityEngine;
public class 玩家属性 : MonoBehaviour
{
    [SerializeField] private Transform 下道具;
    public static 炮台属性类[] 道具组 = new 炮台属性类[4];//携带的道具

    /// <summary>
    /// 获得道具
    /// </summary>
    /// <param name="item">要获得的道具</param>
    public bool 获得道具(炮台属性类 item)
    {
        int ID = item.ID;
        bool 添加 = false;
        int 数量 = 1;
        List<int> 叠加组=new List<int>();
        for (int i = 0; i < 道具组.Length; i++)
        {
            
            if (道具组[i] != null)
            {
                if (道具组[i].ID == ID)
                {
                    数量++;
                    叠加组.Add(i);
                }

                if (字典.配件升级.ContainsKey(ID))
                {
                    // The incoming item counts as one copy. With a recipe 数量 of 3, two held copies
                    // trigger the merge.
                    if (叠加组.Count >= 字典.配件升级[ID].数量-1)
                    {
                        for (int j = 0; j < 叠加组.Count; j++)
                        {
                            // Emptied slots hold an ID 0 item rather than null, and the placement
                            // loop treats ID 0 as free.
                            道具组[叠加组[j]] = new 炮台属性类(0,0);
                        }
                        // The merged item is added at one level higher and can itself merge again.
                        获得道具(new 炮台属性类(字典.配件升级[ID].合成ID, item.等级 + 1));
                        return true;
                    }
                    
                }
            }
           
        }
        for (int i = 0; i < 道具组.Length; i++)
        {
            if (道具组[i] == null || 道具组[i].ID==0)
            {
                道具组[i] = item;
                添加 = true;
                break;
            }
          
 
        }
       
   // The UI refreshes even when every slot was full and nothing was placed.
   下道具.GetComponent<下道具>().刷新道具(道具组);
        return 添加;
    }

    
   
}
