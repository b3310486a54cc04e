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
		Engine.Tick(0.02f);

		Assert.Same(middleman, AdMiddleman.Instance);
		Assert.True(middleman.AdAvailableInterstatial());
		Assert.True(middleman.AdAvailableBanner());
		Assert.False(middleman.AdIntervalIsOk());
	}

	[Fact]
	public void GameOverShowsTheInterstitialTwoSecondsLaterOnlyOncePerInterval () {
		Click("/Menu/Start/Button");
		LoseGame();
		Assert.NotNull(GameObject.Find("/Menu/GameOver"));
		Wait(2.1f);
		Assert.DoesNotContain("interstitial", output.ToString());

		FieldInfo last = typeof(AdMiddleman).GetField("lastInterstitialTime", BindingFlags.NonPublic | BindingFlags.Instance);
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
		Assert.Single(Regex.Matches(output.ToString(), "AdMob interstitial .* played"));
	}
}
