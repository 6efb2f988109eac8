/*
 * Runs all the lobby buttons from one handler that switches on the name of the object this script
 * sits on, so a button renamed in the scene matches no case and does nothing. Each case plays its
 * click sound where it has one, then loads a scene, toggles a panel or changes a saved setting.
 */
using UnityEngine;

public class SceneLobbyButtons : MonoBehaviour {


	void OnClick(){
		switch (gameObject.name) {
		case "Sprite Play":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON4);

			// 처음에는 스토리부터
			if(RzPlayerPrefs.Instance.IsToShowStory){
				SceneManager.Instance.LoadSceneStory ();
			}else{
				SceneManager.Instance.LoadScenePlay ();
			}
			break;
		case "Sprite Story":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON4);
			SceneManager.Instance.LoadSceneStory ();
			break;
		case "Sprite Mission":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON4);
			SceneManager.Instance.LoadSceneMission ();
			break;

		// 설정
		case "Sprite Setting":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON3);
			SceneLobbyUI.Instance.TogglePanelSetting (true);
			break;
		case "Sprite Setting Close":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON3);
			SceneLobbyUI.Instance.TogglePanelSetting (false);
			break;
		case "Toggle Sound On":
		case "Toggle Sound Off":
			// Both toggles share one case: the pressed toggle's name sets the flag, which is saved
			// before the click sound plays and the setting panel is shown again.
			RzPlayerPrefs.Instance.IsSoundOn = gameObject.name == "Toggle Sound On";
			RzPlayerPrefs.Instance.SavePrefs ();
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON2);
			SceneLobbyUI.Instance.TogglePanelSetting (true);
			break;
		case "Toggle BGM On":
		case "Toggle BGM Off":
			RzPlayerPrefs.Instance.IsBGMOn = gameObject.name == "Toggle BGM On";
			RzPlayerPrefs.Instance.SavePrefs ();
			Singleton<AudioManager>.Instance.PlayBGM (AudioManager.AudioTag.BGM_LOBBY);
			SceneLobbyUI.Instance.TogglePanelSetting (true);
			break;

		// 종료
		case "Sprite Quit OK":
			// Quitting plays no click sound before the application exits.
			Application.Quit ();
			break;
		case "Sprite Quit Cancel":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON3);
			SceneLobbyUI.Instance.TogglePanelQuit (false);
			break;

		// 업데이트 알림
		case "Sprite Update":
			// The update panel stays open after the market page opens; only the skip button hides
			// it.
			Application.OpenURL (RzConst.MARKET_URL);
			break;
		case "Sprite Update Skip":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON3);
			SceneLobbyUI.Instance.TogglePanelUpdate (false);
			break;
		}
	}
}
