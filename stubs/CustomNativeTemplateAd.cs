// Stand-in for the ad network's native template ad, which the ad event data names; it holds nothing.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd { }
}
