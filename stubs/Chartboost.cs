// Stand-in for the Chartboost ads SDK, which cannot be had here: an interstitial shows (logged and
// counted) only after init.
namespace Chartboost;

public static class CBBinding {
	static bool started;
	public static int shown;

	public static void init(string appId, string appSignature) => started = true;

	public static void showInterstitial(string location) {
		if (!started)
			return;
		shown++;
		UnityEngine.Debug.Log("Chartboost interstitial shown at " + location);
	}
}
