/*
 * Escort drone built on 炮台基础 that trails the player, keeps a minimum gap from them, and chases and
 * shoots targets. 初始化 has to run before Update, because it sets player, 阵营 and the 攻击方式_连射 burst.
 * It also starts a 寻找目标 timer that fires every 攻击间隔 seconds, picks a target, then aims and fires.
 * Drones on the enemy side always target the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 无人机 : 炮台基础 {
    [SerializeField]
    float 移动速度 = 3;
    [SerializeField]
    float 独立作战距离 = 5;
    [SerializeField]
    float 寻敌距离 = 3;
    [SerializeField]
    float 攻击半径 = 1;
    [SerializeField]
    bool 是否自动寻敌 = true;
    [SerializeField]
    float 攻击间隔 = 1;
    [SerializeField]
    int 弹幕数 = 2;
    [SerializeField]
    float 射击间隔 = 0.2f;
    /// <summary>
    /// These hide the base fields, and the burst receives the drone's own copies by ref.
    /// </summary>
    new bool 启用 = true;
    new float 攻击速度 = 1;
    Transform player;
    float 距离;
    float 战斗距离;

    阵营 阵营;
    攻击方式_连射 攻击;
    public void 初始化(阵营 阵营) {
        player = 玩家状态.Player;
        InvokeRepeating("寻找目标", 0, 攻击间隔);
        this.阵营 = 阵营;
        攻击 = new 攻击方式_连射(子弹, 射击间隔, 弹幕数, 攻击间隔, ref 启用,ref 攻击速度, new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, 目标, 阵营));
        // The collider stays off for 0.2 s after setup, then turns back on.
        if (GetComponent<Collider>()) {
            StartCoroutine(openCollider(GetComponent<Collider>()));
        }
    }

    IEnumerator openCollider(Collider coll) {
        coll.enabled = false;
        yield return new WaitForSeconds(0.2f);
        coll.enabled = true;
        yield return null;
    }

    private void Update() {
        作战();
    }

    bool 距离过近() {
        // Within 2 units of the player, the drone eases 5% toward a point 3 units farther out and
        // returns true, which skips following for that frame.
        if (Vector3.Distance(transform.position, player.position) < 2) {
            var 方向 = (transform.position - player.position).normalized;
            transform.position = Vector3.Lerp(transform.position, transform.position + 方向 * 3, 0.05f);
            return true;
        }
        return false;
    }

    void 作战() {
        距离 = Vector3.Distance(transform.position, player.position);
        if (!距离过近() && 目标 == null) {
            transform.position = Vector3.Lerp(transform.position, player.position, 移动速度 * Time.deltaTime * 0.1f);
        }
        // Once the player is more than 独立作战距离 away, the target is dropped and the next frame goes
        // back to following.
        if (距离 > 独立作战距离) {
            目标 = null;
        }
        if (目标) {
            战斗距离 = Vector3.Distance(transform.position, 目标.position);
            if (战斗距离 > 攻击半径) {
                transform.position = Vector3.Lerp(transform.position, 目标.position, 移动速度 * Time.deltaTime * 0.1f);
            }
        }
    }

    void 寻找目标() {
        if (this.阵营 == 阵营.敌人) {
            目标 = player;
        } else {
            var 寻找集合 = Physics.OverlapSphere(transform.position, 寻敌距离);
            for (int i = 0; i < 寻找集合.Length; i++) {
                // A collider qualifies only if it is tagged "敌人", lies within 寻敌距离 of the drone
                // and lies within 独立作战距离 of the player. The first match wins, and a target that is
                // already set stays if nothing matches.
                if (寻找集合[i].tag == "敌人" && Vector3.Distance(寻找集合[i].transform.position, player.position) < 独立作战距离) {
                    目标 = 寻找集合[i].transform;
                    break;
                }
            }
        }
        发起攻击();
    }

    void 发起攻击() {
        Vector3 方向;
        if (目标 == null) {
            方向 = (player.position - transform.position);
            Vector3 方向3D = 方向.normalized;
            方向3D = new Vector3(方向3D.x, 方向3D.y, 0);
            // Zeroing z keeps the turn in the XY plane and points the drone's up axis at the
            // player; no burst fires without a target.
            transform.eulerAngles = Quaternion.FromToRotation(Vector3.up, 方向3D - new Vector3(0, 方向3D.z, 0)).eulerAngles;
        } else {
            方向 = (目标.position - transform.position);
            Vector3 方向3D = 方向.normalized;
            方向3D = new Vector3(方向3D.x, 方向3D.y, 0);
            transform.eulerAngles = Quaternion.FromToRotation(Vector3.up, 方向3D - new Vector3(0, 方向3D.z, 0)).eulerAngles;

            StartCoroutine(攻击.连发弹幕());

        }
    }
}
