/*
 * Drives the four attack skills: casting them, showing their cooldowns as radial sprite fills, and
 * auto-recasting them. SkillCast spawns the skill prefabs, sets the skill's fill to 0 and locks
 * it. CheckSkillTime runs on a timer, refills each locked skill's sprite and unlocks it at full.
 * Skills flagged 'A' in MagicAuto are cast again as soon as they unlock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScenePlayControl : Singleton<ScenePlayControl> {
	public GameObject goCharacter;
	public GameObject goSkillA;
	public GameObject goSkillB;
	public GameObject goSkillC;
	public GameObject goSkillD;
	/// <summary>
	/// Found by name in Start, so those four scene objects must exist before any skill is cast or
	/// checked.
	/// </summary>
	UISprite skillA;
	UISprite skillB;
	UISprite skillC;
	UISprite skillD;
	/// <summary>
	/// True while a skill is cooling down; SkillCast does nothing for a locked skill.
	/// </summary>
	bool skillALock;
	bool skillBLock;
	bool skillCLock;
	bool skillDLock;
	Vector3 pos;
	/// <summary>
	/// Public, so values set in the inspector replace these defaults.
	/// </summary>
	public Vector3 skillPos = new Vector3(-1.3f, 0.15f, 0f);
	public Vector3 skillBPos = new Vector3(-2.5f, 1.5f, 0f);
	float stepSkill = 0.0075f;
	/// <summary>
	/// Fill added per 0.05 s tick. A's 0.0075 reaches full on about the 134th tick, roughly 6.7 s;
	/// B, C and D take about 11.2, 5.3 and 7.7 s.
	/// </summary>
	float stepSkillA = 0.0075f;
	float stepSkillB = 0.0045f;
	float stepSkillC = 0.0095f;
	float stepSkillD = 0.0065f;
	int multiplierCooltime = 1;
	/// <summary>
	/// Camera shake length in seconds and its largest offset in world units.
	/// </summary>
	float duration = 0.5f;
	float magnitude = 0.049999997f;

	void Start() {
		skillA = GameObject.Find("Sprite SkillA").GetComponent<UISprite>();
		skillB = GameObject.Find("Sprite SkillB").GetComponent<UISprite>();
		skillC = GameObject.Find("Sprite SkillC").GetComponent<UISprite>();
		skillD = GameObject.Find("Sprite SkillD").GetComponent<UISprite>();
		// This timer is what advances every cooldown; a locked skill without it would never
		// unlock.
		InvokeRepeating("CheckSkillTime", 0.01f, 0.05f);
		// Auto skills start locked. If their sprite is already full, the first CheckSkillTime tick
		// unlocks them and casts them right away.
		if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[0] == 'A') {
			skillALock = true;
		}
		if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[1] == 'A') {
			skillBLock = true;
		}
		if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[2] == 'A') {
			skillCLock = true;
		}
		if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[3] == 'A') {
			skillDLock = true;
		}
	}

	public void SkillCast(string whichSkill) {
		switch (whichSkill) {
		#region attack skill: gatling -> Cannon
		case "A":
			if (!skillALock) {
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_A_CAST);
				goCharacter.GetComponent<Animator>().SetTrigger("DoSkillA");
				skillA.fillAmount = 0;
				skillALock = true;
				// With the default skillPos, the two A projectiles spawn at x -1.1 and then x
				// -0.75, because the offsets add up.
				pos = skillPos;
				pos.x += 0.2f;
				GameObjectUtil.Instantiate(goSkillA, pos);
				pos.x += 0.35f;
				GameObjectUtil.Instantiate(goSkillA, pos);
				DoCameraShake();
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_A, false);
			}
			break;
		#endregion
		#region attack skill: bow
		case "B":
			if (!skillBLock) {
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_B_CAST);
				goCharacter.GetComponent<Animator>().SetTrigger("DoSkillB");
				skillB.fillAmount = 0;
				skillBLock = true;
				StartCoroutine(gradualSkillB());
			}
			break;
		#endregion
		#region attack skill: shotgun
		case "C":
			if (!skillCLock) {
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_C_CAST);
				goCharacter.GetComponent<Animator>().SetTrigger("DoSkillC");
				skillC.fillAmount = 0;
				skillCLock = true;
				StartCoroutine(gradualSkillC());
			}
			break;
		#endregion
		#region attack skill: bomb
		case "D":
			if (!skillDLock) {
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.SKILL_BOMB_CAST);
				goCharacter.GetComponent<Animator>().SetTrigger("DoSkillD");
				skillD.fillAmount = 0;
				skillDLock = true;
				StartCoroutine(gradualSkillD());
			}
			break;
		}
		#endregion
	}

	#region skill
	/// <summary>
	/// Three projectiles 0.2 s apart, each 0.5 to the right and 0.05 lower than the one before.
	/// With the default skillBPos they land at (-2.0, 1.45), (-1.5, 1.40) and (-1.0, 1.35).
	/// </summary>
	IEnumerator gradualSkillB() {
		Vector3 pos = skillBPos;
		for (int i=0; i<3; ++i) {
			pos.x += 0.5f;
			pos.y -= 0.05f;
			GameObjectUtil.Instantiate(goSkillB, pos);			
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_B, false);
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Five shots 0.2 s apart. With the default skillPos, x goes -1.25, -1.0, -0.75, -0.5, -0.25.
	/// </summary>
	IEnumerator gradualSkillC() {
		Vector3 pos = skillPos;
		pos.x -= 0.2f;
		for (int i=0; i<5; ++i) {
			pos.x += 0.25f;
			GameObjectUtil.Instantiate(goSkillC, pos);			
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.SKILL_C, false);
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Two bombs at the same spot, 0.2 s apart.
	/// </summary>
	IEnumerator gradualSkillD() {
		Vector3 pos = skillPos;
		GameObjectUtil.Instantiate(goSkillD, pos);
		Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BIGBOMB, false);
		yield return new WaitForSeconds(0.2f);
		GameObjectUtil.Instantiate(goSkillD, pos);
		Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BIGBOMB, false);
	}
	#endregion

	/// <summary>
	/// Unlocking happens before the auto check, so the SkillCast call it makes passes the lock test
	/// and locks the skill again.
	/// </summary>
	void CheckSkillTime() {
		if (skillALock) {
			// A step only when it still fits under 1; otherwise the fill is snapped to exactly 1
			// rather than overshooting.
			if (skillA.fillAmount <= 1-stepSkillA) {
				skillA.fillAmount += stepSkillA;
			} else {
				skillALock = false;
				skillA.fillAmount = 1;
				// check if allowed to auto cast or not
				if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[0] == 'A') {
					SkillCast("A");
				}
			}
		}
		if (skillBLock) {
			if (skillB.fillAmount <= 1-stepSkillB) {
				skillB.fillAmount += stepSkillB;
			} else {
				skillB.fillAmount = 1;
				skillBLock = false;
				// check if allowed to auto cast or not
				if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[1] == 'A') {
					SkillCast("B");
				}
			}
		}
		if (skillCLock) {
			if (skillC.fillAmount <= 1-stepSkillC) {
				skillC.fillAmount += stepSkillC;
			} else {
				skillC.fillAmount = 1;
				skillCLock = false;
				// check if allowed to auto cast or not
				if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[2] == 'A') {
					SkillCast("C");
				}
			}
		}
		if (skillDLock) {
			if (skillD.fillAmount <= 1-stepSkillD) {
				skillD.fillAmount += stepSkillD;
			} else {
				skillD.fillAmount = 1;
				skillDLock = false;
				// check if allowed to auto cast or not
				if (Singleton<RzPlayerPrefs>.Instance.MagicAuto[3] == 'A') {
					SkillCast("D");
				}
 			}
		}
	}

	public void DoCameraShake() {
		StartCoroutine(CameraShake());
	}

	IEnumerator CameraShake() {
		float elapsed = 0.0f;

		Vector3 originalCamPos = Camera.main.transform.position;

		while (elapsed < duration) {
			elapsed += Time.deltaTime;

			float percentComplete = elapsed / duration;
			// The damper stays 1 for the first 75% of the shake, then falls linearly to 0. At
			// 87.5%, 4 × 0.875 - 3 = 0.5 gives a damper of 0.5.
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

			// map value to [-1, 1]
			float x = UnityEngine.Random.value * 2.0f - 1.0f;
			float y = UnityEngine.Random.value * 2.0f - 1.0f;
			x *= magnitude * damper;
			y *= magnitude * damper;

			Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);

			yield return null;
		}

		// Puts the camera back where it was when this shake began, dropping any leftover random
		// offset.
		Camera.main.transform.position = originalCamPos;
    }		
}
