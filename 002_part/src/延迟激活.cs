using UnityEngine;

public class 延迟激活 : MonoBehaviour
{

    [SerializeField]
    private GameObject[] 激活物体;
    [SerializeField]
    private float 延时;
    // Start is called before the first frame update
    void Start()
    {
        // Every listed object is switched on together once 延时 seconds have passed after Start.
        Invoke("激活",延时);
    }

    private void 激活()
    {
        foreach (GameObject 物体 in 激活物体)
        {
            物体.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
