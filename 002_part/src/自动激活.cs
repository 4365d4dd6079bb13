/*
 * 延迟时间 seconds after Start, activates 激活物体, first moving it under 新父物体 if 是否脱离父物体 is set; an
 * unassigned 激活物体 does nothing.
 */
using UnityEngine;

public class 自动激活: MonoBehaviour {
    [SerializeField]
    private GameObject 激活物体;
    [SerializeField]
    private bool 是否脱离父物体;
    [SerializeField]
    private Transform 新父物体;
    [SerializeField]
    private float 延迟时间;

    void Start()
    {
        Invoke("激活", 延迟时间);
    }

    private void 激活()
    {
        if (激活物体)
        {
            if (是否脱离父物体)
            {
                激活物体.transform.SetParent(新父物体);
            }
            激活物体.SetActive(true);
        }
    }

    void Update () {
		
	}
}
