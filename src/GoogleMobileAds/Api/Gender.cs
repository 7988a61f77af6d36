/*
 * Three-valued enumeration whose default zero value is Unknown.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female,
	}
}
