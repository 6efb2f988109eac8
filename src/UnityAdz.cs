/*
 * Shows a Unity ad when one is ready. Only an ad watched to the end counts a view and raises
 * OnEarnedReward with the marble reward; a skipped or failed ad gives nothing, and an ad that
 * isn't ready raises OnVideoNotAvailable.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// 유니티 광고. 끝까지 보면 구슬 보상, 광고가 없으면 알림.
/// </summary>
public class UnityAdz : Singleton<UnityAdz>
{
	public static event Action<int> OnEarnedReward;
	public static event Action OnVideoNotAvailable;

	public void ShowUnityAdz()
	{
		if (Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(options);
		}
		else if (OnVideoNotAvailable != null)
		{
			OnVideoNotAvailable();
		}
	}

	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			Singleton<RzPlayerPrefs>.Instance.MissionWatchAds++;

			if (OnEarnedReward != null)
				OnEarnedReward(RzConst.MARBLE_AD_REWARDED);
		}
	}
}
