using UnityEngine;

/// <summary>
/// The ad unit ids. These are placeholders, not real ids: put the project's own ids here.
/// </summary>
public class UtilityClass {
	public static string android_Interstitial_ID = "placeholder-android-interstitial-id";
	public static string IOS_Interstitial_ID = "placeholder-ios-interstitial-id";
	public static string android_banner_ID = "placeholder-android-banner-id";
	public static string IOS_banner_ID = "placeholder-ios-banner-id";
}
