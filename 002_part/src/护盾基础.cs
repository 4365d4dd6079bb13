/*
 * Shield that regains 护盾回复 points once a second up to 最大护盾, loses points through 伤害计算, and resizes
 * itself to match its remaining strength, hiding its visual and collider at zero. Start tags it by
 * 阵营 and starts the one-second 回复 chain.
 */
using UnityEngine;
public class 护盾基础 : MonoBehaviour {
    [SerializeField]
    int 最大护盾 = 1000;
    [SerializeField]
    int 护盾回复 = 10;//护盾回复
    [Range(0f, 1f)]
    [SerializeField]
    float 尺寸最小 = 0.3f;
    [SerializeField]
    Transform 护盾;
    [SerializeField]
    阵营 阵营;
    [SerializeField]
    敌人种类_结构 结构;

    Vector3 默认大小;
    Vector3 当前大小;

    int 当前护盾;
    Collider coll;

    private void Start() {
        默认大小 = transform.localScale;
        // Starting at zero scale lets the per-frame lerp grow it in.
        transform.localScale = Vector3.zero;
        coll = transform.GetComponent<Collider>();
        switch (this.阵营) {
            case 阵营.Player: {
                    transform.tag = "友方护盾";
                    break;
                }
            case 阵营.敌人: {
                    transform.tag = "敌人护盾";
                    break;
                }
        }
        回复();
    }

    void 回复() {
        当前护盾 += 护盾回复;
        if (当前护盾 > 最大护盾) {
            当前护盾 = 最大护盾;
        }
        // Schedules itself again, so the one-second loop lasts as long as the object does.
        this.Invoke("回复", 1f);
    }

    private void Update() {
        大小调整();
    }

    public void 生命变化(伤害参数类 参数) {
        var 伤害值 = 伤害计算.计算(参数.伤害, 结构, 参数.类型);
        当前护盾 -= 伤害值;
        if (当前护盾 < 0) {
            当前护盾 = 0;
        }
    }
    void 大小调整() {
        if (当前护盾 > 0) {
            // Example: 500 of 1000 gives 0.5; with 尺寸最小 0.3 the target is 默认大小 × 0.65. Each
            // frame closes 1% of the remaining gap.
            var 百分比 = (float)当前护盾 / 最大护盾;
            transform.localScale = Vector3.Lerp(transform.localScale, 默认大小 * (尺寸最小 + (1 - 尺寸最小) * 百分比), 0.01f);
            护盾.gameObject.SetActive(true);
            coll.enabled = true;
        } else {
            护盾.gameObject.SetActive(false);
            coll.enabled = false;
        }
    }
    public void 初始化() {

    }

}
