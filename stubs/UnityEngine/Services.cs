// Stand-ins for the services the game reports to: Unity's SceneManager (scene loads go to Engine),
// Social (Google Play Games: nobody is signed in here, so every report answers false) and
// Unity Ads (no ad network here: only a test's own call makes an ad ready).
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine(string.Format("[Social] achievement {0} {1:0.#}%: not signed in", achievementID, progress));
			callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine(string.Format("[Social] board {0} score {1}: not signed in", board, score));
			callback(false);
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Unity Ads also has Skipped and Failed. This stub has and reports only Finished.
	/// </summary>
	public enum ShowResult
	{
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool testAdLoaded;

		// For tests only: the next Show plays one ad to its end.
		public static void LoadTestAd() { testAdLoaded = true; }

		public static bool IsReady() { return testAdLoaded; }

		public static void Show(ShowOptions options)
		{
			if (!testAdLoaded) return;
			testAdLoaded = false;
			Console.WriteLine("[Ads] test ad shown to its end");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
