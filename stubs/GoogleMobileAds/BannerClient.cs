// Stands in for the ad service's banner client: no network, it prints what it is asked to do.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

	internal class BannerClient : IGoogleMobileAdsBannerClient {
		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
			Console.WriteLine("ads: banner " + adSize.width + "x" + adSize.height + " created at " + position);
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("ads: banner loaded"); }
		public void ShowBannerView() { Console.WriteLine("ads: banner shown"); }
		public void HideBannerView() { Console.WriteLine("ads: banner hidden"); }
		public void DestroyBannerView() { Console.WriteLine("ads: banner destroyed"); }
	}
}
