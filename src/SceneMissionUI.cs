/*
 * Drives the mission screen. It has RzPlayerPrefs.UpdateMission run, then writes capped progress
 * text for 35 missions and sets each reward button from that mission's state character. Start does
 * this once on scene load, and also starts the background music and hides the toast.
 * UpdateMissions repeats the same refresh later, using the references Start cached. Both finish
 * with InitStats, which redraws the ring count and the overall completion bar. A toast panel can
 * be shown, and it hides itself after a one-second coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneMissionUI : Singleton<SceneMissionUI> {

	public GameObject goGainEffect;
	/// <summary>
	/// Every active object tagged BtnGetRewarded at Start. The third space-separated word of each
	/// name must be its 1-based mission number.
	/// </summary>
	GameObject[] goMissions;
	UILabel lblRing;
	public GameObject panelToast;
	public UILabel lblToast;
	UISprite sprProgress;
	UILabel lblProgress;
	/// <summary>
	/// Inspector array that needs at least 35 labels in mission order: index i shows mission i + 1.
	/// </summary>
	public UILabel[] lblMissionProgress;

	void Start () {
		Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_ETC);
		lblRing = GameObject.Find ("Label Ring").GetComponent<UILabel> ();
		goMissions = GameObject.FindGameObjectsWithTag ("BtnGetRewarded");
		sprProgress = GameObject.Find ("Sprite Progress").GetComponent<UISprite> ();
		lblProgress = GameObject.Find ("Label Progress").GetComponent<UILabel>();

		// Runs before any counter or MissionLv is read below, so the display uses the values it
		// leaves behind.
		Singleton<RzPlayerPrefs>.Instance.UpdateMission();
		int KillMobs = Singleton<RzPlayerPrefs>.Instance.MissionKillMobs;
		// Each label shows the counter clamped to its target. For example, 73 kills gives 50/50,
		// 73/250 and 73/500. Values below zero are not clamped.
		lblMissionProgress[0].text =  string.Format("{0}/50", KillMobs > 50 ? 50 : KillMobs);
		lblMissionProgress[1].text =  string.Format("{0}/250", KillMobs > 250 ? 250 : KillMobs);
		lblMissionProgress[2].text =  string.Format("{0}/500", KillMobs > 500 ? 500 : KillMobs);
		// N0 inserts the current culture's group separator, so 1234 reads like the hardcoded
		// 2,500. The other rows use plain {0} because their targets stay under 1,000.
		lblMissionProgress[3].text =  string.Format("{0:N0}/2,500", KillMobs > 2500 ? 2500 : KillMobs);
		lblMissionProgress[4].text =  string.Format("{0:N0}/5,000", KillMobs > 5000 ? 5000 : KillMobs);

		int Exchange = Singleton<RzPlayerPrefs>.Instance.MissionExchange;
		lblMissionProgress[5].text = string.Format("{0}/5", Exchange > 5 ? 5 : Exchange);
		lblMissionProgress[6].text = string.Format("{0}/15", Exchange > 15 ? 15 : Exchange);
		lblMissionProgress[7].text = string.Format("{0}/30", Exchange > 30 ? 30 : Exchange);
		lblMissionProgress[8].text = string.Format("{0}/50", Exchange > 50 ? 50 : Exchange);
		lblMissionProgress[9].text = string.Format("{0}/75", Exchange > 75 ? 75 : Exchange);

		int WatchAds = Singleton<RzPlayerPrefs>.Instance.MissionWatchAds;
		// Only three ad missions use WatchAds. Indices 13 and 14 count MissionBuyItems instead, to
		// match titles 14 and 15.
		lblMissionProgress[10].text = string.Format("{0}/5", WatchAds > 5 ? 5 : WatchAds);
		lblMissionProgress[11].text = string.Format("{0}/15", WatchAds > 15 ? 15 : WatchAds);
		lblMissionProgress[12].text = string.Format("{0}/30", WatchAds > 30 ? 30 : WatchAds);

		int BuyItems = Singleton<RzPlayerPrefs>.Instance.MissionBuyItems;
		lblMissionProgress[13].text = string.Format("{0}/1", BuyItems > 1 ? 1 : BuyItems);
		lblMissionProgress[14].text = string.Format("{0}/2", BuyItems > 2 ? 2 : BuyItems);

		// Treasure is read directly as the count for missions 16 to 20, with targets 10 through
		// 50.
		int Treasure = Singleton<RzPlayerPrefs>.Instance.Treasure;
		lblMissionProgress[15].text = string.Format("{0}/10", Treasure > 10 ? 10 : Treasure);
		lblMissionProgress[16].text = string.Format("{0}/20", Treasure > 20 ? 20 : Treasure);
		lblMissionProgress[17].text = string.Format("{0}/30", Treasure > 30 ? 30 : Treasure);
		lblMissionProgress[18].text = string.Format("{0}/40", Treasure > 40 ? 40 : Treasure);
		lblMissionProgress[19].text = string.Format("{0}/50", Treasure > 50 ? 50 : Treasure);

		int Stage = Singleton<RzPlayerPrefs>.Instance.MaxStage;
		lblMissionProgress[20].text = string.Format("{0}/100", Stage > 100 ? 100 : Stage);
		lblMissionProgress[21].text = string.Format("{0}/200", Stage > 200 ? 200 : Stage);
		lblMissionProgress[22].text = string.Format("{0}/300", Stage > 300 ? 300 : Stage);
		lblMissionProgress[23].text = string.Format("{0}/400", Stage > 400 ? 400 : Stage);
		lblMissionProgress[24].text = string.Format("{0}/500", Stage > 500 ? 500 : Stage);

		// Five fixed slots of QuestLv (2, 6, 12, 20 and 25) are parsed with RzUtil.ParseInt. Each
		// one feeds one of missions 26 to 30, capped at 70.
		int Quest0 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[2]);
		int Quest1 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[6]);
		int Quest2 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[12]);
		int Quest3 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[20]);
		int Quest4 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[25]);
		lblMissionProgress[25].text = string.Format("{0}/70", Quest0 > 70 ? 70 : Quest0);
		lblMissionProgress[26].text = string.Format("{0}/70", Quest1 > 70 ? 70 : Quest1);
		lblMissionProgress[27].text = string.Format("{0}/70", Quest2 > 70 ? 70 : Quest2);
		lblMissionProgress[28].text = string.Format("{0}/70", Quest3 > 70 ? 70 : Quest3);
		lblMissionProgress[29].text = string.Format("{0}/70", Quest4 > 70 ? 70 : Quest4);

		int Rebirth = Singleton<RzPlayerPrefs>.Instance.Rebirth;
		lblMissionProgress[30].text = string.Format("{0}/10", Rebirth > 10 ? 10 : Rebirth);
		lblMissionProgress[31].text = string.Format("{0}/20", Rebirth > 20 ? 20 : Rebirth);
		lblMissionProgress[32].text = string.Format("{0}/30", Rebirth > 30 ? 30 : Rebirth);
		lblMissionProgress[33].text = string.Format("{0}/50", Rebirth > 50 ? 50 : Rebirth);
		lblMissionProgress[34].text = string.Format("{0}/100", Rebirth > 100 ? 100 : Rebirth);

		// 미션별 2. 보상획득 버튼 체크
        foreach (GameObject mission in goMissions) {
			// part[2] throws if the name has fewer than three words. int.Parse throws if that word
			// is not an integer, and the remaining buttons then go unset.
			string[] part = mission.name.Split(' ');
			// Converted to 0-based to index MissionLv, while the reward sprite name uses the
			// 1-based number. For example, the word 12 gives index 11 and "Sprite Reward 12".
			int missionNum = int.Parse(part[2]) - 1;
			// 진행중
			if (Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '0') {
				if (Application.systemLanguage == SystemLanguage.Korean) {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "진행중";
				} else {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "Not Done";
				}
			}
            // Enabled only for '1'. This runs before the '2' check, which disables the button
            // again explicitly.
            mission.GetComponent<UIButton>().isEnabled = Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '1';
			// 보상획득
			if (Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '2') {
				if (Application.systemLanguage == SystemLanguage.Korean) {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "달성완료";
				} else {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "Achieved";
				}
				mission.GetComponent<UIButton>().isEnabled = false;
            }
        }

        // InitStats calls AddRing with 0, which only redraws the ring label, then redraws the
        // completion bar.
        InitStats();
		// Passing false hides the toast without starting the hide coroutine.
		TogglePanelToast(false);
	}

	/// <summary>
	/// Repeats Start's refresh without the music or toast, so any change to the per-mission display
	/// has to be made in both. Call it only after Start, because it uses goMissions and the cached
	/// labels.
	/// </summary>
	public void UpdateMissions() {
		Singleton<RzPlayerPrefs>.Instance.UpdateMission();
		int KillMobs = Singleton<RzPlayerPrefs>.Instance.MissionKillMobs;
		lblMissionProgress[0].text =  string.Format("{0}/50", KillMobs > 50 ? 50 : KillMobs);
		lblMissionProgress[1].text =  string.Format("{0}/250", KillMobs > 250 ? 250 : KillMobs);
		lblMissionProgress[2].text =  string.Format("{0}/500", KillMobs > 500 ? 500 : KillMobs);
		lblMissionProgress[3].text =  string.Format("{0:N0}/2,500", KillMobs > 2500 ? 2500 : KillMobs);
		lblMissionProgress[4].text =  string.Format("{0:N0}/5,000", KillMobs > 5000 ? 5000 : KillMobs);

		int Exchange = Singleton<RzPlayerPrefs>.Instance.MissionExchange;
		lblMissionProgress[5].text = string.Format("{0}/5", Exchange > 5 ? 5 : Exchange);
		lblMissionProgress[6].text = string.Format("{0}/15", Exchange > 15 ? 15 : Exchange);
		lblMissionProgress[7].text = string.Format("{0}/30", Exchange > 30 ? 30 : Exchange);
		lblMissionProgress[8].text = string.Format("{0}/50", Exchange > 50 ? 50 : Exchange);
		lblMissionProgress[9].text = string.Format("{0}/75", Exchange > 75 ? 75 : Exchange);

		int WatchAds = Singleton<RzPlayerPrefs>.Instance.MissionWatchAds;
		lblMissionProgress[10].text = string.Format("{0}/5", WatchAds > 5 ? 5 : WatchAds);
		lblMissionProgress[11].text = string.Format("{0}/15", WatchAds > 15 ? 15 : WatchAds);
		lblMissionProgress[12].text = string.Format("{0}/30", WatchAds > 30 ? 30 : WatchAds);

		int BuyItems = Singleton<RzPlayerPrefs>.Instance.MissionBuyItems;
		lblMissionProgress[13].text = string.Format("{0}/1", BuyItems > 1 ? 1 : BuyItems);
		lblMissionProgress[14].text = string.Format("{0}/2", BuyItems > 2 ? 2 : BuyItems);

		int Treasure = Singleton<RzPlayerPrefs>.Instance.Treasure;
		lblMissionProgress[15].text = string.Format("{0}/10", Treasure > 10 ? 10 : Treasure);
		lblMissionProgress[16].text = string.Format("{0}/20", Treasure > 20 ? 20 : Treasure);
		lblMissionProgress[17].text = string.Format("{0}/30", Treasure > 30 ? 30 : Treasure);
		lblMissionProgress[18].text = string.Format("{0}/40", Treasure > 40 ? 40 : Treasure);
		lblMissionProgress[19].text = string.Format("{0}/50", Treasure > 50 ? 50 : Treasure);

		int Stage = Singleton<RzPlayerPrefs>.Instance.MaxStage;
		lblMissionProgress[20].text = string.Format("{0}/100", Stage > 100 ? 100 : Stage);
		lblMissionProgress[21].text = string.Format("{0}/200", Stage > 200 ? 200 : Stage);
		lblMissionProgress[22].text = string.Format("{0}/300", Stage > 300 ? 300 : Stage);
		lblMissionProgress[23].text = string.Format("{0}/400", Stage > 400 ? 400 : Stage);
		lblMissionProgress[24].text = string.Format("{0}/500", Stage > 500 ? 500 : Stage);

		int Quest0 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[2]);
		int Quest1 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[6]);
		int Quest2 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[12]);
		int Quest3 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[20]);
		int Quest4 = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[25]);
		lblMissionProgress[25].text = string.Format("{0}/70", Quest0 > 70 ? 70 : Quest0);
		lblMissionProgress[26].text = string.Format("{0}/70", Quest1 > 70 ? 70 : Quest1);
		lblMissionProgress[27].text = string.Format("{0}/70", Quest2 > 70 ? 70 : Quest2);
		lblMissionProgress[28].text = string.Format("{0}/70", Quest3 > 70 ? 70 : Quest3);
		lblMissionProgress[29].text = string.Format("{0}/70", Quest4 > 70 ? 70 : Quest4);

		int Rebirth = Singleton<RzPlayerPrefs>.Instance.Rebirth;
		lblMissionProgress[30].text = string.Format("{0}/10", Rebirth > 10 ? 10 : Rebirth);
		lblMissionProgress[31].text = string.Format("{0}/20", Rebirth > 20 ? 20 : Rebirth);
		lblMissionProgress[32].text = string.Format("{0}/30", Rebirth > 30 ? 30 : Rebirth);
		lblMissionProgress[33].text = string.Format("{0}/50", Rebirth > 50 ? 50 : Rebirth);
		lblMissionProgress[34].text = string.Format("{0}/100", Rebirth > 100 ? 100 : Rebirth);

		// 미션별 2. 보상획득 버튼 체크
        foreach (GameObject mission in goMissions) {
			string[] part = mission.name.Split(' ');
			int missionNum = int.Parse(part[2]) - 1;
			// 진행중
			if (Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '0') {
				if (Application.systemLanguage == SystemLanguage.Korean) {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "진행중";
				} else {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "Not Done";
				}
			}
            // As in Start, a mission that moved to '1' since the last refresh becomes claimable
            // here without reloading the scene.
            mission.GetComponent<UIButton>().isEnabled = Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '1';
			// 보상획득
			if (Singleton<RzPlayerPrefs>.Instance.MissionLv[missionNum] == '2') {
				if (Application.systemLanguage == SystemLanguage.Korean) {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "달성완료";
				} else {
					GameObject.Find ("Sprite Reward " + (missionNum + 1)).GetComponentInChildren<UILabel> ().text = "Achieved";
				}
				mission.GetComponent<UIButton>().isEnabled = false;
            }
        }

        InitStats();
	}

	void ApplyProgress() {
		// Mission divided by 20 gives the fill fraction. For example, 7 gives 0.35, shown as 35.0%
		// with fillAmount 0.35. No cap is applied, so the text can pass 100%.
		float progress = Singleton<RzPlayerPrefs>.Instance.Mission / 20f;
		lblProgress.text = string.Format("{0:F1}%", progress * 100);
		sprProgress.fillAmount = progress;
	}

	void InitStats() {
		AddRing();
		ApplyProgress();
    }

	/// <summary>
	/// Adds i to the stored ring count and redraws the label with group separators. The default of
	/// 0 makes it a pure refresh.
	/// </summary>
	public void AddRing(int i = 0) {
		Singleton<RzPlayerPrefs>.Instance.Ring += i;
		lblRing.text = Singleton<RzPlayerPrefs>.Instance.Ring.ToString("N0");
	}

	public void showGainEffect() {
		// Spawns at the fixed point (1.55, 0.85, 0), whichever mission was claimed.
		GameObjectUtil.Instantiate (goGainEffect, 
			new Vector3(1.55f, 0.85f, 0f));
	}

	/// <summary>
	/// Showing the toast starts a coroutine that hides it after one second. Showing it again within
	/// that second starts a second coroutine, and the earlier one still hides the panel on its own
	/// schedule.
	/// </summary>
	public void TogglePanelToast(bool flag) {
		NGUITools.SetActive (panelToast, flag);
		if (flag) {
			StartCoroutine (HideInSeconds ());
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so if Time.timeScale is 0 the toast stays visible.
	/// </summary>
	IEnumerator HideInSeconds(float delay = 1f) {
		yield return new WaitForSeconds (delay);
		TogglePanelToast (false);
	}
}
