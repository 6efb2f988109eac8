/*
 * Escape plays a button sound and loads the lobby; destroying this object saves player prefs.
 */
using UnityEngine;

public class SceneMissionManager : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			Singleton<SceneManager>.Instance.LoadSceneLobby ();
		}
	}

	void OnDestroy() {
		Singleton<RzPlayerPrefs>.Instance.SavePrefs();
	}
}
