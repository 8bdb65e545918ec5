// Stand-in for the game's ad wrapper: no ad network here, so no ad is ready unless a test says so.
using System;

public static class AdMob
{
	public static bool isReady;

	public static void ShowAd(Action onRewarded, Action onClose)
	{
		if (onRewarded != null) onRewarded();
		if (onClose != null) onClose();
	}
}
