// A plain stand-in for the AdMob Unity ad plug-in, which can't be had here: it only keeps whether ads are shown.
public static class AdMobUnityPlugin {
	public static bool shown;

	public static void ShowAds() => shown = true;

	public static void HideAds() => shown = false;
}
