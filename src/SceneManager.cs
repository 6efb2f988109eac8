/*
 * Loads the game's four scenes by name. This class shadows Unity's own SceneManager, so calls
 * inside it need the full namespace, and Awake keeps its object alive across scene loads.
 */
using UnityEngine;

/// <summary>
/// 씬 이동.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LoadSceneLobby()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("SceneLobby");
	}

	public void LoadSceneStory()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("SceneStory");
	}

	public void LoadSceneMission()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("SceneMission");
	}

	public void LoadScenePlay()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("ScenePlay");
	}
}
