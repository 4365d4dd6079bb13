/*
 * Preview tool that shows one effect prefab from 特效组 at a time under this object. A and D step
 * backward and forward with wraparound, and Space replays the current effect. Each switch destroys
 * the old instance and updates the name and index text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 特效包预览 : MonoBehaviour
{
    [SerializeField]
    Text 名称显示;
    [SerializeField]
    Text 进度;
    [SerializeField]
    GameObject[] 特效组;
    int 最大数量;
    int 当前 = 0;
    GameObject 当前特效;

    void Start()
    {
        最大数量 = 特效组.Length;
        生成特效();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            上一个();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            下一个();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            重新播放();
        }
    }

    public void 下一个()
    {
        // With 3 effects, index 2 steps forward to 0, and 上一个 from 0 goes to 2.
        if (当前 + 1 < 最大数量)
        {
            当前++;
        }
        else
        {
            当前 = 0;
        }
        生成特效();
    }
    public void 上一个()
    {
        if (当前 <= 0)
        {
            当前 = 最大数量 - 1;
        }
        else
        {
            当前--;
        }
        生成特效();
    }
    public void 重新播放()
    {
        StartCoroutine(重启());
    }

    IEnumerator 重启()
    {
        // Disabling, waiting 0.1 s and re-enabling makes the effect run its enable path again
        // without creating a new instance.
        当前特效.gameObject.SetActive(false);
        yield return new WaitForSeconds(.1f);
        当前特效.gameObject.SetActive(true);
        yield return null;
    }

    private void 生成特效()
    {
        if (当前特效 != null)
        {
            // Destroy takes effect at the end of the frame, so for that frame the old and new
            // effects both exist.
            Destroy(当前特效);
        }
        当前特效 = Instantiate(特效组[当前],transform.position, transform.rotation);
        当前特效.transform.SetParent(transform);
        当前特效.transform.name = 特效组[当前].name;

        名称显示.text = 特效组[当前].name;
        // Shows a 1-based position, e.g. "1/3" for index 0.
        进度.text = (当前 + 1) + "/" + 最大数量;
    }
}
