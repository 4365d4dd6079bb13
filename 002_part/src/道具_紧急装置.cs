using UnityEngine;

/// <summary>
/// Adds no behaviour beyond the 被动道具 base.
/// </summary>
public class 道具_紧急装置 : 被动道具
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
