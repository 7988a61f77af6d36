/*
 * Lists the two positions, Top and Bottom, passed when a banner view is created.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
	}
}
