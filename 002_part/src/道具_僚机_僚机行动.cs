/*
 * Drives one wingman every frame. With no target, it drifts toward the player and faces it. A
 * target found by the repeating 寻找目标 is faced and approached until the player is farther than
 * 独立作战距离 from the wingman. The faction from 初始化 sets its tag and decides which tag the search
 * looks for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 道具_僚机_僚机行动 : MonoBehaviour {

    [SerializeField]
    private float 独立作战距离;  //独立战斗距离
    [SerializeField]
    private float 攻击半径;  //当超出时
    [SerializeField]
    private float 寻敌距离;
    [SerializeField]
    private float 寻敌频率 = 1;
    [SerializeField]
    private float 移动速度;
    private float 战斗距离;
    private float 距离;
    private Transform player;

    private Transform 目标;

    private 阵营 阵营;
    private Transform 召唤道具;

    public void 初始化(Transform 召唤道具) {
        this.召唤道具 = 召唤道具;
    }
    /// <summary>
    /// The tag becomes the 阵营 name, and the collider is turned off for the first 0.2 s after this
    /// call.
    /// </summary>
    public void 初始化(阵营 阵营) {
        this.阵营 = 阵营;

        gameObject.tag = 阵营.ToString();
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

    void Start () {
        player = 玩家状态.Player;
        InvokeRepeating("寻找目标", 0, 寻敌频率);
    }
	
	void Update ()
    {
        作战();
	}


    private void OnTriggerStay(Collider other) {
        防叠加(other.transform);
    }

    protected void 防叠加(Transform item)
    {
        if(item.tag == "友方")
        {
            // Moves straight away from the overlapping 友方 object at 移动速度 units per second.
            transform.position += (transform.position - item.position).normalized * Time.deltaTime * 移动速度;
        }
    }

    /// <summary>
    /// Within 2 units of the player, it moves 5% of the way toward a point 3 units further out in
    /// the XY plane, about 0.15 units per call.
    /// </summary>
    private bool 距离过近()
    {
        if(Vector3.Distance(transform.position,player.position) < 2)
        {
            Vector3 dir = (transform.position - player.position).normalized;
            dir = new Vector3(dir.x, dir.y, 0);
            transform.position = Vector3.Lerp(transform.position, transform.position + dir * 3, 0.05f);
            return true;
        }

        return false;
    }

    void 作战()
    {
        距离 = Vector3.Distance(transform.position, player.position);
        // 距离过近 is the left operand, so it runs, and may push, every frame. Drifting toward the
        // player happens only when it was not too close and there is no target.
        if (!距离过近() && 目标 == null)
        {
            transform.position = Vector3.Lerp(transform.position, player.position, 移动速度 * Time.deltaTime * .1f);
            朝向(player);
        }
        if (距离 > 独立作战距离)
        {
            目标 = null;
        }
        if (目标)
        {
            战斗距离 = Vector3.Distance(transform.position, 目标.position);
            朝向(目标);
            // Beyond 攻击半径 the wingman both lerps toward the target and moves along its up axis;
            // inside that radius it only turns.
            if (战斗距离 > 攻击半径) {
                transform.position = Vector3.Lerp(transform.position, 目标.position, 移动速度 * Time.deltaTime * .1f);
                transform.position += transform.up * 移动速度 * Time.deltaTime;
            }
        }
    }

    void 寻找目标()
    {
        // Takes the first matching collider in OverlapSphere order, not the nearest, and measures
        // that collider's distance to the player. A faction other than 友方 or 敌人 finds nothing.
        Collider[] colliders = Physics.OverlapSphere(transform.position, 寻敌距离);
        for (int j = 0; j < colliders.Length; j++)
        {
            if (阵营 == 阵营.友方)
            {
                if (colliders[j].tag == 阵营.敌人.ToString() && Vector3.Distance(colliders[j].transform.position, player.position)< 独立作战距离)
                {
                    目标 = colliders[j].transform;
                    return;
                }
            }
            else if (阵营 == 阵营.敌人)
            {
                if (colliders[j].tag == "Player" && Vector3.Distance(colliders[j].transform.position, player.position) < 独立作战距离)
                {
                    目标 = colliders[j].transform;
                    return;
                }
            }
        }
    }

    void 朝向(Transform 对象)
    {
        Vector3 dir = (对象.position - transform.position).normalized;
        dir = new Vector3(dir.x, dir.y, 0);
        // The lerp factor is 0.5 × deltaTime × 标准帧率, so at a frame time of 1/标准帧率 the wingman
        // closes half of the remaining angle each frame.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.FromToRotation(Vector3.up, dir), 0.5f * Time.deltaTime * 游戏设置.标准帧率);
    }

    public void 友方死亡() {

    }
}
