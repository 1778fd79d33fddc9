// Stand-in for the GoogleAdsWP8 ads plug-in (AdMob on Windows Phone 8). The game only imports the namespace
// (UI_ButtonEndGame's `using`; UI_AdmobBannerController is empty): no ad is requested or shown here.
namespace GoogleAdsWP8
{
	// A banner that shows nothing.
	public class AdView
	{
	}
}
