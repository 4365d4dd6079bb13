/*
 * Wraps a rewarded-video ad SDK: a setup step requests permission, sets consent and age status,
 * initialises with the inspector credentials and registers a handler for each ad event. 播放广告
 * stores the caller's finish and failure UnityEvents, requests the placement, plays it at once if
 * already loaded and shows a panel. The SDK callbacks then log or fire the stored events; a
 * playback failure also hides the panel.
 */
using Wind.Advertisements;
using UnityEngine;
using UnityEngine.Events;

public class 广告_sigmob : MonoBehaviour
{
    public static 广告_sigmob 脚本;

    [SerializeField] string appId;
    [SerializeField] string appKey;
    [SerializeField] bool useMediation;
    [SerializeField] string 广告ID;
    [SerializeField] GameObject 广告面板;
    [SerializeField] UnityEvent 播放结束事件, 播放失败事件;

    /// <summary>
    /// Registers this instance as 脚本 and starts with the panel hidden.
    /// </summary>
    void _Awake()
    {
        脚本 = this;
        广告面板.SetActive(false);
    }
    void _Start()
    {
        #region 广告
        Advertisement.RequestPermission();                                                    //安卓平台插入该段代码
        Advertisement.SetUserGDPRConsentStatus(ConsentStatus.ACCEPT);                         //该段代码默认用户接受广告定制 具体内容请【查看注意事项1】
        Advertisement.SetIsAgeRestrictedUserIsAge(AgeRestrictedStatus.AGE_INVALID);           //该段代码默认为18岁以下用户 具体内容请【查看注意事项2】
        Advertisement.Init(appId, appKey, useMediation);//初始化SDK

        // Handlers go to the SDK's shared instance, so they report on every placement it loads.
        WindRewardVideoAdvertisement.Instance().SetAdLoadSuccessListener(OnAdLoadSuccessCallback);      //广告加载成功通知
        WindRewardVideoAdvertisement.Instance().SetAdLoadFailedListener(OnAdErrorCallback);              //广告加载失败通知
        WindRewardVideoAdvertisement.Instance().SetAdPlayListener(OnAdPlayStartCallback);                //视频广告播放开始通知
        WindRewardVideoAdvertisement.Instance().SetAdClickedListener(OnAdClickedCallback);               //在视频播放过程中，用户点击了广告
        WindRewardVideoAdvertisement.Instance().SetAdClosedListener(OnAdClosedCallback);                 //视频广告播放结束关闭通知
        WindRewardVideoAdvertisement.Instance().SetAdVideoPlayEndListener(OnAdPlayEndCallback);          //视频广告播放成功，奖励可以发放
        WindRewardVideoAdvertisement.Instance().SetAdPlayFailedListener(OnAdPlayErrorCallback);          //视频广告视频播放失败
        #endregion
    }

    #region 激励视频广告响应事件
    /// <summary>
    /// MonoPInvokeCallback marks each handler as callable from native code on ahead-of-time
    /// compiled platforms.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdLoadSuccess_Delegate))]
    void OnAdLoadSuccessCallback(string placementId)
    {
        Debug.Log("广告加载成功" + placementId);
    }
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdPlay_Delegate))]
    void OnAdPlayStartCallback(string placementId)
    {
        Debug.Log("广告开始播放" + placementId);
    }
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdPlayFailed_Delegate))]
    void OnAdPlayErrorCallback(string placementId, Error error)
    {
        播放失败事件.Invoke();
        广告面板.SetActive(false);
        Debug.Log("广告播放出错" + placementId);
    }
    /// <summary>
    /// The finish event fires when the video completes; closing the ad afterwards only logs.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdVideoPlayEnd_Delegate))]
    void OnAdPlayEndCallback(string placementId)
    {
        播放结束事件.Invoke();
        Debug.Log("视频播放结束" + placementId);
    }
    [AOT.MonoPInvokeCallback(typeof(OnAdClickedDelegate))]
    void OnAdClickedCallback(string placementId)
    {
        Debug.Log("广告被点击" + placementId);          
    }
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdClosed_Delegate))]
    void OnAdClosedCallback(string placementId, RewardInfo info)
    {
        Debug.Log("广告关闭" + placementId + ", info = " + info);
    }
    /// <summary>
    /// A load failure fires the failure event but leaves the panel as it is.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(WindRewardVideoAdvertisement.OnAdLoadFailed_Delegate))]
    void OnAdErrorCallback(string placementId, Error error)
    {
        播放失败事件.Invoke();
        Debug.Log("广告加载出错" + placementId + ", error = " + error);
    }
    #endregion

    /// <summary>
    /// Replaces the serialized events, so callbacks notify whoever called last. If the placement is
    /// not ready straight after LoadRequest nothing plays here, yet the panel is shown either way.
    /// </summary>
    public void 播放广告(UnityEvent 播放结束事件, UnityEvent 播放失败事件)
    {
        this.播放结束事件 = 播放结束事件;
        this.播放失败事件 = 播放失败事件;                
        WindRewardVideoAdvertisement.Instance().LoadRequest(广告ID);
        if (WindRewardVideoAdvertisement.Instance().Ready(广告ID))
        {
            WindRewardVideoAdvertisement.Instance().PlayAd(广告ID);
        }
        广告面板.SetActive(true);
    }
    /// <summary>
    /// Used only as the type named in the click handler's MonoPInvokeCallback attribute.
    /// </summary>
    private delegate void OnAdClickedDelegate(string placementId);//点击激励视频广告
}
