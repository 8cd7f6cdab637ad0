using AdColony;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest {

	[Fact]
	public void AdColonyControlShowsTheRequestThenTheReward() {
		GameObject obj = new GameObject("Ads");
		AdColonyControl control = obj.AddComponent<AdColonyControl>();
		control.appID = "app";
		control.zoneID = "zone";
		control.tt = obj.AddComponent<Text>();
		Ads.RewardName = "Gem";
		Ads.RewardAmount = 3;
		Frame();
		control.RequestAd();
		Assert.Equal("調用AdColony影片廣告", control.tt.text);
		Frame();
		Assert.Equal("完成影片廣告:zone Gem 3", control.tt.text);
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
