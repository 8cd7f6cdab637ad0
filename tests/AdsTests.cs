/*
 * Drives the ad code through the AdColony scene's request button, whose text shows the call and a
 * frame later the reward, and through AdColonyManager, whose queued action runs once on ShowAd, or
 * at once when Remove_Ads is set.
 */
using AdColony;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest {

	[Fact]
	public void AdColonyControlShowsTheRequestThenTheReward() {
		Scenes.Start(prefs, "AdColony");
		Ads.RewardName = "Gem";
		Ads.RewardAmount = 3;
		EngineHost.Tap("Request_Btn");
		Assert.Equal("調用AdColony影片廣告", Text("Ads_Txt"));
		Frame();
		Assert.Equal("完成影片廣告:zone_example Gem 3", Text("Ads_Txt"));
	}

	[Fact]
	public void AdColonyManagerRunsTheQueuedActionOnceWhenTheAdCloses() {
		AdColonyManager manager;
		while ((manager = Find<AdColonyManager>()) == null) Frame();
		Frame();
		Assert.False(manager.GetRewardAds());
		int runs = 0;
		manager.RequestAd(() => runs++);
		Assert.Equal(0, runs);
		Frame();
		Assert.True(manager.GetRewardAds());
		manager.ShowAd();
		Assert.Equal(1, runs);
		manager.ShowAd();
		Assert.Equal(1, runs);
		PlayerPrefs.SetInt("Remove_Ads", 1);
		manager.RequestAd(() => runs++);
		Assert.Equal(2, runs);
	}
}
