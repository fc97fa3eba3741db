// Stand-in for the Unity Ads and AdMob services: no ad is ever fetched, the calls are only recorded.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static string shown;
		public static bool IsReady(){ return ready; }
		public static void Show(string zone){ shown = zone; }
	}
}

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();
	public bool loaded, shown;
	public static AdmobAd Instance(){ return instance; }
	public void LoadInterstitialAd(bool show){ loaded = true; }
	public void ShowInterstitialAd(){ shown = true; }
}
