/*
 * Polls HuntedMonsters every frame and writes it to the stage progress bar only when the count
 * changes or on the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 스테이지단계 표시바.
/// </summary>
public class HudMap : MonoBehaviour {

	private UIProgressBar mapBar;

	float currentLocation = -1;
	bool isFirst = true;

	void Start()
	{
		mapBar = GameObject.Find("Sprite Gauge").GetComponent<UIProgressBar>();
	}

	void Update()
	{
		int location = Singleton<RzPlayerPrefs>.Instance.HuntedMonsters;

		if (currentLocation != location || isFirst)
		{
			isFirst = false;
			currentLocation = location;
			// The factor 0.002 means 500 hunted monsters fill the bar (500 × 0.002 = 1).
			mapBar.value = currentLocation * 0.002f;


		}
	}
}
