// Stand-in for the ad SDK (Wind.Advertisements): what the close listener is told about the reward.
// No ad ever plays here, so none is made.
namespace Wind.Advertisements
{
    public class RewardInfo
    {
    }
}
