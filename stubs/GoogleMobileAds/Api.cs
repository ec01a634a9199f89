// Stands in for the ad service's plug-in (Google Mobile Ads): the request and size types that this project names.
namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int width, height;

		public AdSize(int width, int height) { this.width = width; this.height = height; }
	}

	public class AdRequest { }
}
