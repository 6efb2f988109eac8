/*
 * Handles clicks on the mission screen by the clicked object's name. Refresh plays a sound and
 * redraws the missions. Each "Sprite Reward N" button claims mission N-1 only when its MissionLv
 * character is '1': the claim marks it '2', increments Mission, grants rings and refreshes the UI.
 */
using UnityEngine;

public class SceneMissionButtons : MonoBehaviour {


	void OnClick(){
		switch (gameObject.name) {
		case "Sprite Refresh":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON4);
			Singleton<SceneMissionUI>.Instance.UpdateMissions ();
			break;
		default:
			// "Sprite Reward N": 보상 대기('1')인 미션만
			int missionNum = int.Parse (gameObject.name.Split (' ') [2]) - 1;
			if (Singleton<RzPlayerPrefs>.Instance.MissionLv [missionNum] != '1') {
				break;
			}

			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.CHIMES);
			Singleton<RzPlayerPrefs>.Instance.MissionLv = RzUtil.SetCharInString (Singleton<RzPlayerPrefs>.Instance.MissionLv, missionNum, '2');
			Singleton<RzPlayerPrefs>.Instance.Mission++;

			// 단계(i ~ v)마다 반지 10개씩 더
			Singleton<SceneMissionUI>.Instance.AddRing ((missionNum % 5 + 1) * 10);
			Singleton<SceneMissionUI>.Instance.showGainEffect ();
			Singleton<SceneMissionUI>.Instance.TogglePanelToast (true);
			Singleton<SceneMissionUI>.Instance.UpdateMissions ();
			break;
		}
	}
}
