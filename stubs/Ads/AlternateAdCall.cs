// Stands in for the ad services, which are not rebuilt: it shows no ad and prints the one asked for.
public static class AlternateAdCall {
	public static void CallInterstitialAd(string placement) {
		System.Console.WriteLine("Ad: interstitial " + placement + " (none shown)");
	}
}
