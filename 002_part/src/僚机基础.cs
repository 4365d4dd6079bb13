/*
 * Wingman behaviour built on 防御塔基础: it scans on a timer for a target near the player, steers
 * toward that target or back to the player, and pushes away from overlapping friendlies. player
 * and 阵营 come from the base class, and 目标 is shared between the scan and the movement.
 */
using UnityEngine;

public class 僚机基础 : 防御塔基础 {
    [SerializeField]
    protected float 寻敌频率 = 1;
    [SerializeField]
    protected float 独立作战距离;
    [SerializeField]
    protected float 攻击半径;
    [SerializeField]
    protected float 寻敌距离;
    [SerializeField]
    protected float 旋转速度_插值 = 0.01f;
    [SerializeField]
    protected float 移动速度;
    protected float 战斗距离;
    protected float 距离;
    protected Transform 目标;

    // Use this for initialization
    protected void Start() {
        base.Start();
        寻敌();
    }

    protected void 寻敌() {
        // Runs 寻找目标 immediately and then every 寻敌频率 seconds.
        InvokeRepeating("寻找目标", 0, 寻敌频率);
    }

    // Update is called once per frame
    private void Update() {

    }

    private void OnTriggerStay(Collider other) {
        防叠加(other.transform);
    }

    protected void 防叠加(Transform item) {
        if (item.tag == "友方") {
            // Pushes directly away from each overlapping friendly at 移动速度, so stacked wingmen
            // spread out.
            transform.position += (transform.position - item.position).normalized * Time.deltaTime * 移动速度;
        }
    }

    protected void 作战() {
        if (目标) {
            移动(目标);
        }
        else {
            移动(player);
        }
    }

    protected void 移动(Transform item) {
        Vector3 方向 = (item.position - transform.position).normalized;
        // The z part of the direction is removed so the turn stays in the XY plane; multiplying by
        // 标准帧率 makes the blend about 旋转速度_插值 per frame at the standard frame rate.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.FromToRotation(Vector3.up, 方向 - new Vector3(0, 0, 方向.z)), 旋转速度_插值 * Time.deltaTime * 游戏设置.标准帧率);
        transform.position += transform.up * 移动速度 * Time.deltaTime;
    }

    protected void 寻找目标() {
        // Straying beyond 独立作战距离 from the player drops the target, so 作战 leads back to the player.
        if (Vector3.Distance(transform.position, player.position) > 独立作战距离) {
            目标 = null;
        }
        if (目标) {
            return;
        }
        Collider[] 范围物体 = Physics.OverlapSphere(transform.position, 寻敌距离);
        // Takes the first collider in the sphere that has the side's tag and lies within 独立作战距离 of
        // the player; the distance is measured from the player, not from this object.
        for (int i = 0; i < 范围物体.Length; i++) {
            if (阵营 == 阵营.友方) {
                if (范围物体[i].tag == "敌人" && Vector3.Distance(范围物体[i].transform.position, player.position) < 独立作战距离) {
                    目标 = 范围物体[i].transform;
                    return;
                }
            }
            else if (阵营 == 阵营.敌人) {
                if (范围物体[i].tag == "Player" && Vector3.Distance(范围物体[i].transform.position, player.position) < 独立作战距离) {
                    目标 = 范围物体[i].transform;
                    return;
                }
            }
        }
    }
}
