/*
 * Holds an item's id and name; 地址 and 图片 are set to empty strings and are read-only outside the
 * class.
 */
using UnityEngine;


public class 道具类 {
    public int id { get; private set; }
    public string Name { get; private set; }
    public string 地址 { get; private set; }
    public string 图片 { get; private set; }

    public 道具类(int id, string Name)
    {
        this.id = id;
        this.Name = Name;
        this.地址 = "";
        this.图片 = "";

    }
}
