// Stand-in for the Heyzap ads SDK, which cannot be had here: an interstitial shows (logged and
// counted) only after start.
public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start(string publisherId, int flags) => started = true;
}

public static class HZInterstitialAd {
	public static int shown;

	public static void show(string tag) {
		if (!HeyzapAds.started)
			return;
		shown++;
		UnityEngine.Debug.Log("Heyzap interstitial shown");
	}
}
