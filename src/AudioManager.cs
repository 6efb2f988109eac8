/*
 * Plays sound effects and looping background music, loading each clip from Resources as "Sound/"
 * plus the tag's name. The IsSoundOn and IsBGMOn settings of RzPlayerPrefs mute them. Awake gives
 * the persistent object two AudioSources, one looping for music and one for effects. Play layers
 * effects, while PlayEffect by default replaces the current one.
 */
using UnityEngine;

/// <summary>
/// 효과음, 배경음. 설정(IsSoundOn, IsBGMOn)을 따른다.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	public enum AudioTag
	{
		ATTACK1, ATTACK2, ATTACK3,
		BGM_AWKWARD, BGM_ETC, BGM_FOREST, BGM_LOBBY, BGM_PLAINYARD, BGM_VOLC,
		BIGBOMB, BUTTON2, BUTTON3, BUTTON4, BUTTON5, CHIMES, HIT_POT, ITEM_GET, LEVELUP,
		MOB_SKILL_DAMAGED, POTION_USE, QUEST_COMPLETE,
		SKILL_A, SKILL_A_CAST, SKILL_B, SKILL_B_CAST, SKILL_C, SKILL_C_CAST, SKILL_BOMB_CAST
	}

	//----------------------------------
	// Fields
	//----------------------------------
	private AudioSource bgmSource;
	private AudioSource effectSource;
	private AudioTag currentBGM;

	//----------------------------------
	// Methods
	//----------------------------------
	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		// Separate sources let an effect play without stopping the music.
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		effectSource = gameObject.AddComponent<AudioSource>();
	}

	AudioClip Load(AudioTag tag)
	{
		return Resources.Load<AudioClip>("Sound/" + tag);
	}

	public void Play(AudioTag tag)
	{
		PlayEffect(tag, false);
	}

	/// <summary>
	/// 효과음. isExclusive면 이전 효과음을 끊고, 아니면 겹쳐서 재생.
	/// </summary>
	public void PlayEffect(AudioTag tag, bool isExclusive = true)
	{
		if (!Singleton<RzPlayerPrefs>.Instance.IsSoundOn)
			return;

		if (isExclusive)
		{
			effectSource.clip = Load(tag);
			effectSource.Play();
		}
		else
		{
			effectSource.PlayOneShot(Load(tag));
		}
	}

	/// <summary>
	/// 배경음 반복 재생. 같은 곡이면 그대로, 꺼져 있으면 정지.
	/// </summary>
	public void PlayBGM(AudioTag tag)
	{
		if (!Singleton<RzPlayerPrefs>.Instance.IsBGMOn)
		{
			bgmSource.Stop();
			return;
		}

		// Asking again for the track already playing leaves it running instead of restarting it.
		if (bgmSource.isPlaying && currentBGM == tag)
			return;

		currentBGM = tag;
		bgmSource.clip = Load(tag);
		bgmSource.Play();
	}
}
