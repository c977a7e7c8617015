// Stand-in for the Heyzap ad service: no ads are fetched; showing an interstitial writes a line.
public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options)
	{
	}
}

public static class HZInterstitialAd
{
	public static void show()
	{
		UnityEngine.Engine.Write("ad: Heyzap interstitial shown");
	}
}
