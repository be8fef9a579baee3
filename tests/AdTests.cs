using UnityEngine;
using Xunit;

public class AdTests : SceneTest {
	[Fact]
	public void AdmobShowsOneLoadedInterstitialPerScene() {
		// The counters are static and outlive the previous test, so they are reset first.
		AndroidJavaObject.requestedUnitId = null;
		AndroidJavaObject.shown = 0;
		Add<AdmobInterstitial>("Ads");
		Run(0.2f);
		Assert.Equal(AdmobInterstitial.InterUnit_Id, AndroidJavaObject.requestedUnitId);
		Assert.Equal(1, AndroidJavaObject.shown);
		// The plugin loads another one, which is not shown in this scene.
		new AndroidJavaObject("com.example.googleplayplugin.playads").Call("playintads", "another");
		Run(0.2f);
		Assert.Equal(1, AndroidJavaObject.shown);
	}

	[Fact]
	public void ChartboostShowsAtStartAndWhenEscapeIsReleased() {
		Chartboost.CBBinding.shown = 0;
		Add<ChartBoost>("Ads");
		Run(0.2f);
		Assert.Equal(1, Chartboost.CBBinding.shown);
		Input.keyUp = KeyCode.Escape;
		Run(0.2f);
		Assert.Equal(2, Chartboost.CBBinding.shown);
	}

	[Fact]
	public void HeyzapShowsAtStart() {
		HZInterstitialAd.shown = 0;
		Add<HeyZap>("Ads");
		Run(0.2f);
		Assert.Equal(1, HZInterstitialAd.shown);
	}
}
