/*
 * Handles story screen button clicks, chosen by the clicked GameObject's name.
 */
using UnityEngine;

public class SceneStoryButtons : MonoBehaviour {


	void OnClick(){
		switch (gameObject.name) {
		case "Sprite Next":
			Singleton<AudioManager>.Instance.Play (AudioManager.AudioTag.BUTTON4);

			// A first viewing clears the story flag in memory and in saved prefs before play;
			// later viewings return to the lobby.
			if(RzPlayerPrefs.Instance.IsToShowStory){
				RzPlayerPrefs.Instance.IsToShowStory = false;
				PreviewLabs.PlayerPrefs.SetBool ("IsToShowStory", false);
				SceneManager.Instance.LoadScenePlay ();
			}else{
				SceneManager.Instance.LoadSceneLobby ();
			}

			break;
		}
	}
}
