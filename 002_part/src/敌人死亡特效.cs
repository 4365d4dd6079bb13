/*
 * Removes its object a fixed time after it starts, and holds a coroutine that darkens and fades a
 * sprite renderer over about half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人死亡特效 : MonoBehaviour
{
    [SerializeField]
    private float 生命周期 = 2;
    [SerializeField]
    private Transform 敌人sprite;
    [SerializeField]
    private Material 修改材质;
    SpriteRenderer spriteRenderer;

    void Start()
    {
        // Destroy with a delay schedules the removal 生命周期 seconds after Start, which is 2 seconds
        // by default.
        Destroy(gameObject, 生命周期);
    }

    IEnumerator 消失()
    {
        float 时间 = 0;
        while (时间 < .5f)
        {
            // Colour is scaled by 10 per second and alpha by 2.5, so the sprite darkens four times
            // faster than it turns transparent.
            spriteRenderer.color -= new Color(255, 255, 255, 0) * (Time.deltaTime * 10);
            spriteRenderer.color -= new Color(0, 0, 0, 255) * (Time.deltaTime * 2.5f);
            // The timer adds one deltaTime on each pass, so the loop ends once the summed frame
            // times reach 0.5 s.
            yield return new WaitForSeconds(Time.deltaTime);
            时间 += Time.deltaTime;
        }
        yield return null;
    }
}
