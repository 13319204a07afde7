// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. An ad
// is ready once the service is initialised, and showing one only logs it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string appId, bool testMode) => initialized = true;
        public static bool IsReady() => initialized;
        public static void Show() => Debug.Log("Advertisement.Show: video ad shown");
    }
}
