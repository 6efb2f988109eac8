/*
 * Starts the lobby music and hides every panel when the scene starts, then on each frame turns the
 * Escape key (the Android back button) into a toggle for the quit panel.
 */
using UnityEngine;

public class SceneLobbyManager : MonoBehaviour {
	void Start () {
		Singleton<AudioManager>.Instance.PlayBGM (AudioManager.AudioTag.BGM_LOBBY);
		Singleton<SceneLobbyUI>.Instance.HideAllPanels ();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
			Singleton<SceneLobbyUI>.Instance.TogglePanelQuit (!Singleton<SceneLobbyUI>.Instance.IsPanelQuitOn);
		}
	}
}
