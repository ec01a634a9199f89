/*
 * Shows a bottom banner ad at start when purchase_succeeded allows ads. finish_ads hides and
 * destroys it, then clears the client, so later calls do nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsImplement : MonoBehaviour {

	public string ad_unit_id;
	IGoogleMobileAdsBannerClient banner;

	void Start () {
		if(purchase_succeeded.should_show_ads) {
			banner = new BannerClient();
			banner.CreateBannerView(ad_unit_id, AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest());
			banner.ShowBannerView();
		}
	}

	public void finish_ads() {
		if(banner != null) {
			banner.HideBannerView();
			banner.DestroyBannerView();
			banner = null;
		}
	}
}
