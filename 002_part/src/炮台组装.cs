/*
 * Start and Update are both empty, so the component adds no behavior.
 */
using UnityEngine;

public class 炮台组装 : MonoBehaviour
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
