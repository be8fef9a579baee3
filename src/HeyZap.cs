/*
 * Starts the ad SDK with no options and shows one interstitial.
 */
using UnityEngine;

public class HeyZap : MonoBehaviour
{
	public void Start()
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
	}
	public void Update()
	{
		
	}
}
