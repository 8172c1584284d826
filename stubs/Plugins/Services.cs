// Stands in for the game's ad, billing and sign-in wrappers (AdsManager, GoogleAdmobBanner,
// GoogleAdmobRewar, KingPurchaserIAP, LeaderboardAndroid): services, not rebuilt. Nothing is
// paid, shown or signed in; each call is logged.
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager {
	static AdsManager instance;
	public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }

	public int NumberPlay;

	public void ShowPopupAds () {
		Debug.Log("AdsManager: popup ad shown");
	}

	// 1: an AdMob video shown (its reward comes through OnAdRewarded); 2: the other network's
	// video shown to its end, the caller pays; 0 or less: none. No AdMob video loads here and
	// the other network's video plays at once to its end.
	public int ShowRewardAds () {
		Debug.Log("AdsManager: rewarded video played to its end");
		return 2;
	}
}

public class GoogleAdmobBanner {
	static GoogleAdmobBanner instance;
	public static GoogleAdmobBanner Instance () { return instance ?? (instance = new GoogleAdmobBanner()); }

	public bool bannerShown;

	public void ShowBanner () {
		bannerShown = true;
		Debug.Log("GoogleAdmobBanner: banner shown");
	}

	public void ShowBannerWin () {
		bannerShown = true;
		Debug.Log("GoogleAdmobBanner: win banner shown");
	}

	public void HideAds () {
		bannerShown = false;
		Debug.Log("GoogleAdmobBanner: banner hidden");
	}
}

public class GoogleAdmobRewar {
	static GoogleAdmobRewar instance;
	public static GoogleAdmobRewar Instance () { return instance ?? (instance = new GoogleAdmobRewar()); }

	// Never loaded, so it never rewards.
	public RewardBasedVideoAd rewardBasedVideo = new RewardBasedVideoAd();
}

public class KingPurchaserIAP {
	static KingPurchaserIAP instance;
	public static KingPurchaserIAP Instance () { return instance ?? (instance = new KingPurchaserIAP()); }

	public void BuyConsumable (string sku) {
		Debug.Log("KingPurchaserIAP: purchase of " + sku + " not completed");
	}
}

public class LeaderboardAndroid {
	static LeaderboardAndroid instance;
	public static LeaderboardAndroid Instance { get { return instance ?? (instance = new LeaderboardAndroid()); } }

	public void ShowLeaderboardUI () {
		Debug.Log("LeaderboardAndroid: not signed in");
	}

	public void AutoAuthenticate () {
		Debug.Log("LeaderboardAndroid: not signed in");
	}

	public void PostHeightLevel (int level) {
		Debug.Log("LeaderboardAndroid: not signed in, level " + level + " not posted");
	}
}
