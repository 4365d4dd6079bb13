/*
 * Toggle beam skill on the 其他 skill button in duration mode. Switching on spawns a fresh effect
 * from the template as a child, finds its two line renderers and animator and activates it;
 * switching off hides the current effect. While on, Update draws both lines along the object's up
 * axis from 0.2 to 14 units out.
 */
using UnityEngine;

public class 技能_激光 : 技能基础
{
    [SerializeField]
    private GameObject 技能效果_案例;
    [SerializeField]
    private GameObject 技能效果;
    [SerializeField]
    private int 技能消耗 = 10;
    [SerializeField]
    private float 技能冷却 = 10;
    [SerializeField]
    private 炮台基础 炮台;
    [SerializeField]
    private LineRenderer 线渲染;
    [SerializeField]
    private LineRenderer 线渲染2;
    [SerializeField]
    private Animator anim;
    private bool 是否开启技能;
    // Start is called before the first frame update
    void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_持续模式模式(transform, 技能图片, 技能冷却,技能消耗 ,技能消耗);
    }

    // Update is called once per frame
    void Update()
    {
        if (是否开启技能)
        {
            // Recomputed each frame so the beam follows the object's position and facing.
            线渲染.SetPosition(0, transform.position+transform.up* 0.2f);
            线渲染.SetPosition(1, transform.position + transform.up * 14);
            线渲染2.SetPosition(0, transform.position + transform.up * 0.2f);
            线渲染2.SetPosition(1, transform.position + transform.up * 14);
        }
    }
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        // Each use toggles the beam; turning it on replaces the last effect object with a new child.
        if (!是否开启技能)
        {
            if (技能效果) Destroy(技能效果);
            技能效果 = Instantiate(技能效果_案例, transform.position, transform.rotation, transform);
            // The template must hold children named 渲染线 and 渲染线2, plus a Collider and an Animator
            // on its root.
            线渲染 = 技能效果.transform.Find("渲染线").GetComponent<LineRenderer>();
            线渲染2 = 技能效果.transform.Find("渲染线2").GetComponent<LineRenderer>();
            anim = 技能效果.GetComponent<Animator>();
            技能效果.GetComponent<Collider>().enabled = true;
            技能效果.SetActive(true);
            anim.SetBool("激活",true);
        }
        else
        {
            // The hidden effect is kept until the next switch-on destroys and replaces it.
            技能效果.SetActive(false);
            技能效果.GetComponent<Collider>().enabled = true;
            anim.SetBool("激活", false);
        }
        是否开启技能 = !是否开启技能;
    }
    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }
}
