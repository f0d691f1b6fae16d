// Stand-ins for the ad network, the sign-in / achievements service and the store's billing: none
// can be had here. Ads show nothing and sign-in never succeeds, each saying so on the console;
// billing answers every purchase unpaid unless a test's own call sets AnswerPaid.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Debug.Log("Ads: no ad network here, " + placementId + " not shown");
    }
}

namespace UnityEngine.SocialPlatforms
{
    public static class Social
    {
        public static void ShowAchievementsUI() => Debug.Log("Social: not signed in, no achievements");
        public static void ShowLeaderboardUI(string leaderboardId) => Debug.Log("Social: not signed in, no leaderboard " + leaderboardId);
    }
}

namespace UnityEngine.Purchasing
{
    public static class Billing
    {
        public static bool AnswerPaid;

        public static bool Purchase(string productId)
        {
            Debug.Log("Billing: " + productId + (AnswerPaid ? " paid" : " unpaid"));
            return AnswerPaid;
        }
    }
}
