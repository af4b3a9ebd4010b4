// Stand-in for the ConsoliAds ads SDK: no ad network is reached. Each call prints one line of what
// would be shown or logged; a rewarded video counts as watched to its end.
using System;

public static class ConsoliAds
{
	public static event Action onRewardedVideoAdCompletedEvent;

	internal static void rewardedVideoCompleted () => onRewardedVideoAdCompletedEvent?.Invoke ();
}

public static class ConsoliGSSUtills
{
	public static void logScreen (string text) => Console.WriteLine ("[log] " + text);

	public static void showAd (int placement) => Console.WriteLine ("[ad] interstitial at placement " + placement);

	public static void showBanner () => Console.WriteLine ("[ad] banner shown");

	public static void hideBanner () => Console.WriteLine ("[ad] banner hidden");

	public static void showRewardedVideo ()
	{
		Console.WriteLine ("[ad] rewarded video watched");
		ConsoliAds.rewardedVideoCompleted ();
	}
}
