/*
 * Triggers a camera shake through 摄像机.摄像机抖动, either automatically in Start or on demand through
 * 播放. With 是否以当前为目标距离 set it passes this object's position, so the shake weakens with distance;
 * otherwise it passes Vector3.zero, which skips the falloff.
 */
using UnityEngine;

public class 摄像机_抖动 : MonoBehaviour
{
    [SerializeField] private float 振动等级 = 1;
    [SerializeField] private float 振动时间 = 0.5f;
    [SerializeField] private bool 开始自动播放 = true;
    [SerializeField] private bool 自动销毁;
    [SerializeField] private bool 是否以当前为目标距离 = true;


    // Start is called before the first frame update
    private void Start()
    {
        var 抖动位置 = Vector3.zero;
        
        if (是否以当前为目标距离)
        {
            抖动位置 = transform.position;
        }
        
        if (开始自动播放)
            摄像机.摄像机抖动(振动等级, 抖动位置, 振动时间);
    }

    public void 播放()
    {
        var 抖动位置 = Vector3.zero;
        
        if (是否以当前为目标距离)
        {
            抖动位置 = transform.position;
        }
        
        摄像机.摄像机抖动(振动等级, 抖动位置, 振动时间);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
