/*
 * On Start, hides every listed object and waits 初始延迟. It then re-enables the objects in list
 * order, pausing a random time within 激活延迟 after each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 逐步激活物体列表 : MonoBehaviour
{
    [SerializeField]
    List<GameObject> 待激活物体列表;
    [SerializeField]
    float 初始延迟;
    [SerializeField]
    Vector2 激活延迟;

    private void Start()
    {
        StartCoroutine(逐步激活());
    }

    IEnumerator 逐步激活()
    {
        foreach(var 物体 in 待激活物体列表)
        {
            物体.SetActive(false);
        }
        yield return new WaitForSeconds(初始延迟);
        foreach(var 物体 in 待激活物体列表)
        {
            物体.SetActive(true);
            // There is also a pause after the last object, but nothing follows it.
            yield return new WaitForSeconds(UnityEngine.Random.Range(激活延迟.x, 激活延迟.y));
        }
    }
}
