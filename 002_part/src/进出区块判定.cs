using UnityEngine;

/// <summary>
/// Forwards the trigger-zone messages to the zone object on enter and on exit.
/// </summary>
public class 进出区块判定 : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "触发区")
        {
            other.transform.SendMessage("进入触发区", SendMessageOptions.DontRequireReceiver);
        }
        
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "触发区")
        {
            other.transform.SendMessage("离开触发区", SendMessageOptions.DontRequireReceiver);
        }
    }
}
