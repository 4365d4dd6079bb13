/*
 * Logs the name of every collider that enters this object's trigger.
 */
using UnityEngine;

public class 测试 : MonoBehaviour
{

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("直接触发:"+other.transform.name);
    }
}
