// Stand-in for the ad SDK (Wind.Advertisements): the start-up calls of the SDK. No ad network is reached,
// so permission, consent, age flag and keys change nothing here.
namespace Wind.Advertisements
{
    public enum ConsentStatus
    {
        ACCEPT
    }

    public enum AgeRestrictedStatus
    {
        AGE_INVALID
    }

    public static class Advertisement
    {
        public static void RequestPermission()
        {
        }

        public static void SetUserGDPRConsentStatus(ConsentStatus status)
        {
        }

        public static void SetIsAgeRestrictedUserIsAge(AgeRestrictedStatus status)
        {
        }

        public static void Init(string appId, string appKey, bool useMediation)
        {
        }
    }
}
