/*
 * A health pickup. A check once per second begins following when the player comes within 10 units,
 * and from then on every frame pulls it closer. Inside 2 units it heals 血量 and destroys itself.
 * 初始化 sets the amount and position, gives a random push and destroys it after 30 s.
 */
using UnityEngine;

public class 血包 : MonoBehaviour
{
    [SerializeField]
    int 血量 = 10;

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

        // The target lies 8 units past the player. The lerp factor is 0.1 per frame at 游戏设置.标准帧率,
        // adjusted by deltaTime for other frame rates.
        transform.position = Vector3.Lerp(transform.position, player.position - (transform.position - player.position).normalized * 8, 0.1f * Time.deltaTime * 游戏设置.标准帧率);

        if (距离 < 2)
        {
            跟随 = false;
            拾取();
            Destroy(gameObject);
        }
    }

    void 拾取()
    {
        玩家状态.回复_生命(血量);
    }

    public void 初始化(int 血量, Vector3 坐标)
    {
        this.血量 = 血量;
        transform.position = 坐标;
        Vector3 方向 = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0);
        transform.GetComponent<Rigidbody>().velocity = 方向 * Random.Range(1f, 5f);
        Destroy(gameObject, 30);
    }



}
