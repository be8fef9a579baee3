// Stand-in for Unity's Android Java bridge and the one Java class our code creates,
// com.example.googleplayplugin.playads, an AdMob interstitial plugin; there is no Android here.
// playintads requests an interstitial, which then counts as loaded; displayInterstitial shows it.
using System;

namespace UnityEngine;

public class AndroidJavaObject {
	// What the plugin was last asked for and how many interstitials it showed, for the tests.
	public static string requestedUnitId;
	public static int shown;
	// One plugin per app, as its Java side is.
	static bool loaded;

	public AndroidJavaObject(string className, params object[] args) {
		if (className != "com.example.googleplayplugin.playads")
			throw new Exception("No Java class " + className);
	}

	public void Call(string methodName, params object[] args) {
		switch (methodName) {
			case "playintads":
				requestedUnitId = (string)args[0];
				loaded = true;
				break;
			case "displayInterstitial":
				if (!loaded)
					return;
				loaded = false;
				shown++;
				Debug.Log("AdMob interstitial shown");
				break;
			default:
				throw new Exception("No Java method " + methodName);
		}
	}

	public T Call<T>(string methodName, params object[] args) {
		if (methodName != "isInterstitialLoaded")
			throw new Exception("No Java method " + methodName);
		return (T)(object)loaded;
	}
}
