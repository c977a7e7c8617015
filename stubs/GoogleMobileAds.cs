// Stand-in for the Google Mobile Ads SDK: the scripts only name its namespace, so an empty one is enough.
namespace GoogleMobileAds.Api
{
}
