using UnityEngine;

/// <summary>
/// 밸런스 시험용 시간 기록.
/// </summary>
public class TimeTestManager : Singleton<TimeTestManager>
{
	public static bool IsTestMode = false;

	public void PrintTimeSoFar(string digest)
	{
		Debug.Log(string.Format("[{0:F1}s] {1}", Time.time, digest));
	}
}
