/*
 * Starts the forest background music when the story scene opens.
 */
using UnityEngine;

public class SceneStoryUI : MonoBehaviour {

	void Start () {
		AudioManager.Instance.PlayBGM (AudioManager.AudioTag.BGM_FOREST);
	}

}
