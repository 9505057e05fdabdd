// Google's published test ids.
public class AdNetworkID_Android {

	public static string appId = "ca-app-pub-3940256099942544~3347511713";
	/// <summary>
	/// GoogleMobileAdsDemoScript reads these ids at each request, so reassignment affects only
	/// later requests.
	/// </summary>
	public static string bannerId = "ca-app-pub-3940256099942544/6300978111";
	public static string interstitialId = "ca-app-pub-3940256099942544/1033173712";
}
