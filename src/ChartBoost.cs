/*
 * Initialises the ad SDK and shows an interstitial at start, and again whenever Escape is
 * released.
 */
using UnityEngine;

public class ChartBoost : MonoBehaviour
{
	public void Start()
	{
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	public void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}
	
}
