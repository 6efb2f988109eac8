/*
 * Plays the plain-yard background music on start, opens or closes the back panel on each Escape
 * press, and on destroy saves the player prefs and then sends max stage, rebirth count and level
 * through RzSocial.
 */
using UnityEngine;

public class ScenePlayManager : MonoBehaviour
{
		private void Start()
		{
				Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_PLAINYARD);
		}

		private void SaveCrucialDataRegularly()
		{
				Singleton<RzPlayerPrefs>.Instance.SavePrefs();
				RzSocial.SendBoardData(Singleton<RzPlayerPrefs>.Instance.MaxStage, Singleton<RzPlayerPrefs>.Instance.Rebirth, Singleton<RzPlayerPrefs>.Instance.Lv);
		}

		private void Update()
		{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
						// Escape acts as a toggle: an open panel is closed, and a closed one is
						// opened.
						if (Singleton<ScenePlayUI>.Instance.IsPanelOn)
						{
								Singleton<ScenePlayUI>.Instance.TogglePanelBack(false);
						}
						else 
						{
								Singleton<ScenePlayUI>.Instance.TogglePanelBack(true);
						}					
				}

		}

		private void OnDestroy()
		{
				Singleton<RzPlayerPrefs>.Instance.SavePrefs();
				RzSocial.SendBoardData(Singleton<RzPlayerPrefs>.Instance.MaxStage, Singleton<RzPlayerPrefs>.Instance.Rebirth, Singleton<RzPlayerPrefs>.Instance.Lv);
		}
}
