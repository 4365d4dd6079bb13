/*
 * Describes one catalogue item: its name, description, material cost, kind, mounting part and the
 * Resources paths of its prefab and picture. The constructors differ in how those paths are built.
 * Most take the prefab path from the kind's folder plus Name, so prefab files must be named after
 * the item. Fields that a constructor does not set keep their default values.
 */
using UnityEngine;

public class 配件类
{
    public int ID { get; private set; }
    public string Name { get; private set; }
    public string 描述 { get; private set; }
    public string 地址 { get; private set; }
    public string 图片 { get; private set; }
    public int 所需材料数 { get; private set; }
    public 道具种类 道具种类 { get; private set; }
    public 配件部位 部位 { get; private set; }

    /// <summary>
    /// Always uses the turret prefab folder and the item picture folder, whatever the item; kind
    /// and part keep their default values.
    /// </summary>
    public 配件类(int ID, string Name, string 描述, string 地址, string 图片, int 所需材料数)
    {
        this.ID = ID;
        this.Name = Name;
        this.描述 = 描述;
        this.地址 = "物体/道具/炮台/" + 地址;
        this.图片 = "Texture/UI/道具图片/" + 图片;
        this.所需材料数 = 所需材料数;
    }

    public 配件类(int ID, string Name, string 描述, string 图片, int 所需材料数, 道具种类 道具种类 = 道具种类.炮台, 配件部位 部位 = 配件部位.通用)
    {
        this.ID = ID;
        this.Name = Name;
        this.描述 = 描述;
        this.所需材料数 = 所需材料数;
        this.道具种类 = 道具种类;
        // Only turrets take the given 部位 and use the turret picture folder; other kinds keep the
        // default part.
        switch (道具种类)
        {
            case 道具种类.炮台:
                this.地址 = "物体/道具/炮台/" + Name;
                this.图片 = "Texture/UI/炮台图片/" + 图片;
                this.部位 = 部位;
                break;
            case 道具种类.主动道具:
                this.地址 = "物体/道具/主动道具/" + Name;
                this.图片 = "Texture/UI/道具图片/" + 图片;
                break;
            case 道具种类.被动道具:
                this.地址 = "物体/道具/被动道具/" + Name;
                this.图片 = "Texture/UI/道具图片/" + 图片;
                break;
            case 道具种类.芯片:
                this.地址 = "物体/道具/芯片/" + Name;
                this.图片 = "Texture/UI/道具图片/" + 图片;
                break;
        }

    }

    /// <summary>
    /// The picture path is built from ID (turret icons in their own folder), so the icon file must
    /// be named by the item ID.
    /// </summary>
    public 配件类(int ID, string Name, 道具种类 道具种类 = 道具种类.被动道具)
    {
        this.ID = ID;
        this.Name = Name;
        this.道具种类 = 道具种类;
        switch (道具种类)
        {
            case 道具种类.炮台:
                this.地址 = "物体/道具/炮台/" + Name;
                this.图片 = "Texture/UI/炮台图片/" + ID;
                // Turrets built this way always mount on 攻击A.
                this.部位 = 配件部位.攻击A;
                break;
            case 道具种类.主动道具:
                this.地址 = "物体/道具/主动道具/" + Name;
                this.图片 = "Texture/UI/道具图片/" + ID;
                break;
            case 道具种类.被动道具:
                this.地址 = "物体/道具/被动道具/" + Name;
                this.图片 = "Texture/UI/道具图片/" + ID;
                break;
            case 道具种类.芯片:
                this.地址 = "物体/道具/芯片/" + Name;
                this.图片 = "Texture/UI/道具图片/" + ID;
                break;
        }

    }
    public 配件类(int ID, string Name, string 描述, int 所需材料数, 道具种类 道具种类 = 道具种类.炮台)
    {
        this.ID = ID;
        this.Name = Name;
        this.描述 = 描述;
        this.所需材料数 = 所需材料数;
        this.道具种类 = 道具种类;
        // Turrets built here are 通用, and for every kind the picture path is built from ID in the
        // item picture folder.
        switch (道具种类)
        {
            case 道具种类.炮台:
                this.地址 = "物体/道具/炮台/" + Name;
                this.部位 = 配件部位.通用;
                break;
            case 道具种类.主动道具:
                this.地址 = "物体/道具/主动道具/" + Name;
                break;
            case 道具种类.被动道具:
                this.地址 = "物体/道具/被动道具/" + Name;
                break;
            case 道具种类.芯片:
                this.地址 = "物体/道具/芯片/" + Name;
                break;
        }
        this.图片 = "Texture/UI/道具图片/" + ID;
    }

}
public class 材料类
{

}
