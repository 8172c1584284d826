// Stands in for the Google Mobile Ads SDK's RewardBasedVideoAd and CustomNativeTemplateAd
// (beside the SDK's own event-args files in src/GoogleMobileAds/Api). No ad ever loads here,
// so OnAdRewarded is never raised.
using System;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd {
		public event EventHandler<Reward> OnAdRewarded;
	}

	public class CustomNativeTemplateAd {
	}
}
