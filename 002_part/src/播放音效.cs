/*
 * Plays clips from a list through an AudioSource on the same object, scaling its volume by the
 * global settings for sound effects or for music. Awake prepares the source and may start
 * playback. Update restarts looping playback, or destroys the object once a clip has played and
 * stopped. 播放一次音效 is a static shortcut that spawns a prefab at a position for one-shot sounds.
 */
using UnityEngine;


public class 播放音效 : MonoBehaviour
{
    private enum 音效类型
    {
        音效,
        音乐
    }
    [SerializeField] private 音效类型 播放类型 = 音效类型.音效;
    public AudioClip[] 音效组;
    [Range(0f, 1f)][SerializeField] private float 音量 = 1f;
    [SerializeField] private bool 是否启用时播放;    
    [SerializeField] private bool 是否循环播放;
    public bool 是否随机 = true;
    public bool 播放销毁 = true;

    //播放器
    private bool 开关 = true;
    private AudioSource 播放器;
    /// <summary>
    /// Set only after a Play call, so Update does not destroy the object before anything has
    /// played.
    /// </summary>
    private bool 已播放;      
        

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="坐标"></param>
    /// <param name="音源"></param>
    public static void 播放一次音效(Transform 坐标, AudioClip[] 音源)
    {
        // Awake on the spawned copy runs during Instantiate, before the clips are assigned below,
        // so its random check and autoplay use the prefab's own list.
        Transform 音效物体 = (Instantiate(Resources.Load("物体/播放音效")) as GameObject).transform;
        音效物体.position = 坐标.position;

        播放音效 音效脚本 = 音效物体.GetComponent<播放音效>();
        音效脚本.音效组 = 音源;
        音效脚本.播放();
        // Guarantees the copy destroys itself once the clip ends, even when the prefab leaves
        // destruction off.
        音效脚本.播放销毁 = true;
    }

    #region 函数
    private void Awake()
    {
        if (!transform.GetComponent<AudioSource>())
        {
            gameObject.AddComponent<AudioSource>();
        }
        else
        {
            // A source that already has a clip keeps its own settings: only volume polling starts,
            // and the 3D setup, random check and autoplay below are skipped.
            if (transform.GetComponent<AudioSource>().clip)
            {
                播放器 = transform.GetComponent<AudioSource>();
                InvokeRepeating("调整音量", 0, 0.5f);//中间两个数字是 调整音量 方法的延迟时间和重复频率
                return;
            }
        }

        播放器 = transform.GetComponent<AudioSource>();
        播放器.maxDistance = 30f;
        播放器.rolloffMode = AudioRolloffMode.Custom;
        // 1 makes the source fully 3D, so the custom rolloff and the 30-unit range apply.
        播放器.spatialBlend = 1f;

        //设置音量
        调整音量();
        InvokeRepeating("调整音量", 0, 0.5f);//中间两个数字是 调整音量 方法的延迟时间和重复频率

        // With zero or one clip there is nothing to pick from, so random choice is turned off.
        if (音效组.Length <= 1)
        {
            是否随机 = false;
        }
        if (是否启用时播放)
        {
            播放();
        }        
    }


    /// <summary>
    /// 调整当前的音量
    /// </summary>
    public void 调整音量()
    {
        switch (播放类型)
        {
            case 音效类型.音效:
                播放器.volume = 音量 * 游戏设置.主音量 * 游戏设置.音效音量;
                break;
            case 音效类型.音乐:
                播放器.volume = 音量 * 游戏设置.主音量 * 游戏设置.音乐音量;
                break;
        }
    }

    private void Update()
    {
        if (开关)
        {
            #region 播放结束时销毁
            if (!播放器.isPlaying)
            {
                if (是否循环播放)
                {
                    播放();//自动播放下一个音效                
                }
                else
                {
                    if (播放销毁)
                    {
                        if (已播放)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
            }
            #endregion
        }
        // While the UI is open the volume is also refreshed every 30 frames, on top of the
        // 0.5-second repeat.
        if (UI管理.是否打开UI && Time.frameCount % 30 == 0)
        {
            调整音量();
        }
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void 播放()
    {
        开关 = true;
        // With an empty clip list the source's own clip is played, but 已播放 stays false, so Update
        // will not destroy the object for it.
        if (音效组.Length == 0)//没添加播放音效
        {
            if (播放器.clip)
            {
                播放器.Play();
            }
            return;
        }
        if (是否随机)
        {
            播放器.clip = 音效组[Random.Range(0, 音效组.Length)];
        }
        else
        {
            // Without random choice only the first clip is used, and a null first entry leaves the
            // current clip in place.
            if (音效组[0])
            {
                播放器.clip = 音效组[0];
            }
        }
        播放器.Play();

        已播放 = true;
    }

    public void 播放(AudioClip 音效)
    {
        开关 = true;
        // Asking for the clip already set does nothing, so calling this every frame with the same
        // clip does not restart it.
        if (播放器.clip != 音效)
        {
            播放器.clip = 音效;
            播放器.Play();

            已播放 = true;
        }
    }

    /// <summary>
    /// 停止音效
    /// </summary>
    public void 停止()
    {
        播放器.Stop();
    }

    public void 全部停止()
    {
        停止();
        // Clearing 开关 stops Update both from restarting looped playback and from destroying the
        // object, until the next Play call sets it again.
        开关 = false;
    }

    public void 设置音效(AudioClip 音效)
    {
        // Only assigns the clip; nothing plays until Play is called.
        播放器.clip = 音效;
    }

    public AudioClip get音效(int number = 0)
    {
        return 音效组[number];
    }    
    #endregion


}
