/*
 * An energy pickup. A once-per-second check starts following when the player is within 10 units,
 * and Update then pulls the pickup in. Within 2 units it grants 能量 and destroys itself. 初始化 sets
 * the amount and position, flings it in a random direction and removes it after 30 s.
 */
using UnityEngine;

public class 能量包 : MonoBehaviour
{
    [SerializeField]
    int 能量 = 10;

    Transform player;

    bool 跟随;

    void Start()
    {
        player = 玩家状态.Player;
        InvokeRepeating("检测距离", 0, 1);
    }

    void 检测距离()
    {
        if (跟随)
        {
            return;
        }
        if (Vector3.Distance(transform.position, player.position) < 10)
        {
            跟随 = true;
        }
    }

    void Update()
    {
        if (跟随)
        {
            跟随玩家();
        }
    }



    void 跟随玩家()
    {
        var 距离 = Vector3.Distance(transform.position, player.position);

        // Lerps toward a point 5 units beyond the player. The factor is 0.02 per frame when the
        // game runs at 游戏设置.标准帧率, scaled by deltaTime otherwise.
        transform.position = Vector3.Lerp(transform.position, player.position - (transform.position - player.position).normalized * 5, 0.02f * Time.deltaTime * 游戏设置.标准帧率);

        if (距离 < 2)
        {
            跟随 = false;
            拾取();
            Destroy(gameObject);
        }
    }

    void 拾取()
    {
        玩家状态.能量变化(能量);
    }

    public void 初始化(int 能量, Vector3 坐标)
    {
        this.能量 = 能量;
        transform.position = 坐标;
        Vector3 方向 = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0);
        transform.GetComponent<Rigidbody>().velocity = 方向 * Random.Range(1f, 5f);
        Destroy(gameObject, 30);
    }



}
