/*
 * Damage over time: 伤害 parents this object to the target and applies the stored damage parameters
 * every 伤害频率 seconds up to 持续时间, then destroys itself.
 */
using System.Collections;
using UnityEngine;
public class 持续伤害 : MonoBehaviour
{
    private 伤害参数类 伤害参数;
    public void 伤害(伤害参数类 伤害参数, float 持续时间, float 伤害频率)
    {
        this.伤害参数 = 伤害参数;
        transform.SetParent(伤害参数.目标);
        transform.localPosition = Vector3.zero;
        StartCoroutine(开始(伤害参数.伤害, 伤害参数.类型, 伤害参数.目标, 持续时间, 伤害频率));
    }

    IEnumerator 开始(int 伤害, 伤害参数类型 类型, Transform 目标, float 持续时间,float 伤害频率)
    {
        // Hits at 0, f, 2f… while within the duration: duration 3 and frequency 1 give four hits.
        // A target tagged neither 敌人 nor Player ends it at once.
        for (float i = 0; i <= 持续时间; i += 伤害频率)
        {
            if (目标.tag == "敌人")
            {
                目标.GetComponent<敌人属性>().生命变化(伤害参数);
            }
            else if (目标.tag == "Player")
            {
                玩家状态.生命变化(伤害参数);
            }
            else
            {
                break;
            }
            yield return new WaitForSeconds(伤害频率);
        }
        Destroy(gameObject);
        yield return null;
    }
}
