using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests : SceneTest
{
	[Fact]
	public void AdMiddlemanSetsUpBothProvidersAndPreloads () {
		AdMiddleman middleman = Singleton<AdMiddleman>.Instance;
		// One frame runs the new object's Start before the checks.
		Engine.Tick(0.02f);

		Assert.Same(middleman, AdMiddleman.Instance);
		Assert.True(middleman.AdAvailableInterstatial());
		Assert.True(middleman.AdAvailableBanner());
		Assert.False(middleman.AdIntervalIsOk());
	}

	[Fact]
	public void GameOverShowsTheInterstitialTwoSecondsLaterOnlyOncePerInterval () {
		StartGame();
		LoseGame();
		Assert.NotNull(GameObject.Find("/Menu/GameOver"));
		Wait(2.1f);
		// The first game over falls inside the interval, so no interstitial plays.
		Assert.DoesNotContain("interstitial", output.ToString());

		FieldInfo last = typeof(AdMiddleman).GetField("lastInterstitialTime", BindingFlags.NonPublic | BindingFlags.Instance);
		// Moves the private timestamp 61 back so that the interval check passes on the next game
		// over.
		last.SetValue(AdMiddleman.Instance, (int)last.GetValue(AdMiddleman.Instance) - 61);
		Click("/Menu/GameOver/PlayAgainButton");
		LoseGame();
		Wait(1.9f);
		Assert.DoesNotContain("interstitial", output.ToString());
		Wait(0.2f);
		Assert.Contains("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID played", output.ToString());

		Click("/Menu/GameOver/PlayAgainButton");
		LoseGame();
		Wait(2.1f);
		// The third game over is inside the interval again, so the count stays at one.
		Assert.Single(Regex.Matches(output.ToString(), "AdMob interstitial .* played"));
	}

	[Fact]
	public void BannerShowsAndHidesAndVideoCreditsThePlayer () {
		Engine.Tick(0.02f);
		Engine.Tick(0.02f);
		int credits = 0;
		AdMiddleman.Instance.OnCashInIncome = delegate { credits++; };

		Assert.True(AdMiddleman.Instance.ShowAdBanner());
		Assert.True(AdMiddleman.Instance.HideBannerAd());
		// This call plays the Unity Ads stub video, whose Finished result reaches OnCashInIncome
		// once.
		Assert.True(AdMiddleman.Instance.ShowAdInterstatial(true));
		Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_UNIT_ID shown", output.ToString());
		Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_UNIT_ID hidden", output.ToString());
		Assert.Contains("Unity Ads video played", output.ToString());
		Assert.Equal(1, credits);
	}

	[Fact]
	public void AdMiddlemanGoesOnWhenAProviderOrHandlerThrows () {
		Engine.Tick(0.02f);
		Engine.Tick(0.02f);
		AdMiddleman.Instance.OnCashInIncome = delegate { throw new System.InvalidOperationException(); };
		Assert.True(AdMiddleman.Instance.ShowAdInterstatial(true));
		Assert.Contains("Failed AdHandler AdFinished", output.ToString());

		// With the interstitial cleared, AdsAdmob's calls throw, and the middleman logs the
		// failure and returns false.
		typeof(AdsAdmob).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AdsAdmob.Instance, null);
		Assert.False(AdMiddleman.Instance.AdAvailableInterstatial());
		Assert.False(AdMiddleman.Instance.ShowAdInterstatial());
		Assert.Contains("Failed AdHandler ShowAd", output.ToString());
	}
}
