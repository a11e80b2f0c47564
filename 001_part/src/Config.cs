/// <summary>
/// Build settings: an Android Google Play build with ads, not premium. The keys and product ids are
/// this build's test values, not those of a live service.
/// </summary>
public static class Config
{
	public static bool IsUseForRelease = false;
	public static bool premium = false;
	public static bool IsUseAdMob = true;
	public static bool IsUseGooglePlayer = true;
	public static bool IsUseChartBoost = true;

	public static int TryTimeInAd = 3;
	public static int TryTimeInSocialWork = 3;

	public static string APIKey_ReleaseAND = "";
	public static string APIKey_TestAND = "test-analytics-key";
	public static string ChartboostAppID_ReleaseAND = "";
	public static string ChartboostAppID_TestAND = "test-ads-app";
	public static string ChartboostAppSignature_ReleaseAND = "";
	public static string ChartboostAppSignature_TestAND = "test-ads-signature";
	public static string Publickey_Release = "test-billing-key";

	// One id per entry of Save.data.Products, in the same order as the store's items.
	public static string[] ProductIDs_ReleaseAND = { };
	public static string[] ProductIDs_TestAND = { "test.product.0", "test.product.1", "test.product.2", "test.product.3" };
}
