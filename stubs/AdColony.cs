// Stand-in for the AdColony SDK, not AdColony itself: Configure keeps the zones; a request answers
// at the next frame with an ad for a configured zone (while Fill is on), else with a failure;
// ShowAd plays nothing and raises OnOpened, OnRewardGranted and OnClosed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdColony {

	public enum AdOrientationType { AdColonyOrientationPortrait, AdColonyOrientationLandscape, AdColonyOrientationAll }

	public class AppOptions {
		public string UserId;
		public AdOrientationType AdOrientation;
	}

	public class AdOptions {
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class Zone {
		public string Identifier;
	}

	public class InterstitialAd {
		public string ZoneId;
	}

	public static class Ads {
		/// <summary>Stand-in settings: whether requests are filled, and the reward that ShowAd grants.</summary>
		public static bool Fill = true;
		public static string RewardName = "Coin";
		public static int RewardAmount = 1;
		private static List<Zone> zones = new List<Zone>();

		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<string, bool, string, int> OnRewardGranted;

		public static void Configure(string appId, AppOptions options, string[] zoneIds) {
			zones = zoneIds.Select(id => new Zone { Identifier = id }).ToList();
			OnConfigurationCompleted?.Invoke(zones);
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions options) {
			EngineHost.Later(() => {
				if (Fill && zones.Any(z => z.Identifier == zoneId)) OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
				else OnRequestInterstitialFailed?.Invoke();
			});
		}

		public static void ShowAd(InterstitialAd ad) {
			OnOpened?.Invoke(ad);
			OnRewardGranted?.Invoke(ad.ZoneId, true, RewardName, RewardAmount);
			OnClosed?.Invoke(ad);
		}

		internal static void Reset() {
			Fill = true;
			zones.Clear();
			OnConfigurationCompleted = null;
			OnRequestInterstitial = null;
			OnRequestInterstitialFailed = null;
			OnOpened = null;
			OnClosed = null;
			OnExpiring = null;
			OnRewardGranted = null;
		}
	}
}
