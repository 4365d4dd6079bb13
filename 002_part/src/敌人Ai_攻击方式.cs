using UnityEngine;

/// <summary>
/// This component has no behaviour; its Start and Update are empty.
/// </summary>
public class 敌人Ai_攻击方式 : MonoBehaviour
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
