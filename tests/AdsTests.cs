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
}
