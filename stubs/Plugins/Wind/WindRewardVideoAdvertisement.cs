// Stand-in for the ad SDK (Wind.Advertisements): rewarded video where no ad is ever available.
// A load request fails, Ready answers false, and playing answers a play failure; each outcome goes to the listener
// set for it, on the next frame (WindCallbacks).
namespace Wind.Advertisements
{
    public class WindRewardVideoAdvertisement
    {
        public delegate void OnAdLoadSuccess_Delegate(string placementId);
        public delegate void OnAdLoadFailed_Delegate(string placementId, Error error);
        public delegate void OnAdPlay_Delegate(string placementId);
        public delegate void OnAdClicked_Delegate(string placementId);
        public delegate void OnAdClosed_Delegate(string placementId, RewardInfo info);
        public delegate void OnAdVideoPlayEnd_Delegate(string placementId);
        public delegate void OnAdPlayFailed_Delegate(string placementId, Error error);

        private static WindRewardVideoAdvertisement instance;

        /// <summary>
        /// In this stub the load-success, play, clicked, closed and video-end listeners are kept
        /// but never called, unlike the SDK, which calls them as an ad loads, starts, is clicked,
        /// finishes and closes.
        /// </summary>
        private OnAdLoadSuccess_Delegate loadSuccess;
        private OnAdLoadFailed_Delegate loadFailed;
        private OnAdPlay_Delegate play;
        private OnAdClicked_Delegate clicked;
        private OnAdClosed_Delegate closed;
        private OnAdVideoPlayEnd_Delegate videoPlayEnd;
        private OnAdPlayFailed_Delegate playFailed;

        public static WindRewardVideoAdvertisement Instance()
        {
            if (instance == null)
            {
                instance = new WindRewardVideoAdvertisement();
            }
            return instance;
        }

        public void SetAdLoadSuccessListener(OnAdLoadSuccess_Delegate listener) { loadSuccess = listener; }
        public void SetAdLoadFailedListener(OnAdLoadFailed_Delegate listener) { loadFailed = listener; }
        public void SetAdPlayListener(OnAdPlay_Delegate listener) { play = listener; }
        public void SetAdClickedListener(OnAdClicked_Delegate listener) { clicked = listener; }
        public void SetAdClosedListener(OnAdClosed_Delegate listener) { closed = listener; }
        public void SetAdVideoPlayEndListener(OnAdVideoPlayEnd_Delegate listener) { videoPlayEnd = listener; }
        public void SetAdPlayFailedListener(OnAdPlayFailed_Delegate listener) { playFailed = listener; }

        /// <summary>No ad network here: every load fails.</summary>
        public void LoadRequest(string placementId)
        {
            WindCallbacks.Later(() =>
            {
                if (loadFailed != null)
                {
                    loadFailed(placementId, new Error(Error.NoAdAvailable, "no ad available"));
                }
            });
        }

        public bool Ready(string placementId)
        {
            return false;
        }

        /// <summary>Nothing is ever loaded, so playing fails.</summary>
        public void PlayAd(string placementId)
        {
            WindCallbacks.Later(() =>
            {
                if (playFailed != null)
                {
                    playFailed(placementId, new Error(Error.NotReady, "ad not ready"));
                }
            });
        }
    }
}
