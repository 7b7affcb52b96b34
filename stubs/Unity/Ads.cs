// Stand-in for the ad services the game calls: rewarded video (VideoAdHandler, ChiefMediationHandler,
// VideoAdsManager) and the house ad. There is no ad network here: no video is ever available unless
// a test's own call makes one available, and nothing is shown. Written for this project from the
// game's calls; not the services' code.
using System;
using UnityEngine;

public class VideoAdHandler
{
	public static readonly VideoAdHandler Instance = new VideoAdHandler();
	internal bool available;

	/// <summary>For tests only: a rewarded video has loaded. Refused under a Player command, whatever its path.</summary>
	public void LoadTestVideo()
	{
		if (Engine.FromHost()) throw new InvalidOperationException("only a test's own call makes a rewarded video available");
		available = true;
	}
	public bool IsRewardedVideoAvailable() { return available; }
	/// <summary>Plays the loaded video, which is then used up, and rewards through the callback; without one, nothing.</summary>
	public void ShowRewardVideo(Action onRewarded)
	{
		if (!available) return;
		available = false;
		onRewarded();
	}
}

public class ChiefMediationHandler
{
	public static readonly ChiefMediationHandler Instance = new ChiefMediationHandler();
	/// <summary>Asks the networks for a rewarded video: with no network, none comes.</summary>
	public void RequestRewardBasedVideo() { }
}

/// <summary>The component that starts the rewarded-video SDK on its object: nothing to start here.</summary>
public class VideoAdsManager : MonoBehaviour { }

public static class HouseAd
{
	/// <summary>Hides the house ad (the 300x250 banner); the game shows it again at a level's end.</summary>
	public static void HAdHideAndSetDefaultPos(this GameObject hAd) { hAd.SetActive(false); }
}
